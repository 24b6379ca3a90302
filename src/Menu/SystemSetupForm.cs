/*
 * Builds the system-setup menu and runs the settings dialog behind two of its buttons. The
 * constructor adds one button per setup area, each with a click handler, an optional argument
 * object and an access flag, then refreshes the button set once. OnSetup fills a SettingsForm from
 * stored settings, registry values, invoice/contract/customer counters and the AccountGroup table,
 * all while the form's Loading flag is set. If the dialog returns OK, it writes values back in
 * tiers: every user saves the year ranges, printers and paths, and counters when changed. Only an
 * admin saves account groups and the long list of company, printing and invoice settings.
 */
using memdb;
using memdb.controls;
using EvlaViaCore;
using EvlaViaCore.Database;
using static EvlaViaCore.General.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using rental.General;
using rental.Master;
using System.Drawing;
using System.Linq;
using rental.Report;

namespace rental.Menu
{
    /// <summary>
    /// Menu form whose buttons open the master-data editors and the settings dialog; all behaviour
    /// is wired up in the constructor through AddButton.
    /// </summary>
    public class SystemSetupForm : menuform
    {

        /// <summary>
        /// Designer container, created in InitializeComponent and disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public SystemSetupForm()
            : base()
        {
            // Cleared before InitializeComponent runs, which then assigns a new Container, so
            // Dispose always has a container to release after construction.
            this.components = null;
            this.InitializeComponent();

            // Each AddButton call passes a caption, an image key, a shortcut key, the value 1, a
            // click handler, an argument object and, last, the result of Common.CheckUserKey for a
            // per-button key; only the About and Exit buttons pass a constant true instead.
            this.AddButton("大廈資料", "setup", Keys.F2, 1,
                BuildingEdit.OnShowListing, null, Common.CheckUserKey("setup-building"));
            // The argument object is handed to AccountEdit.OnShowListing through the click, here
            // selecting the Expense account type with both leading numbers set to -1.
            this.AddButton("費用項目設定", "setup", Keys.F3, 1,
                AccountEdit.OnShowListing, new AccountEdit.AccountTypeArgs(-1, -1, AccountType.Expense),
                Common.CheckUserKey("setup-exp"));
            // Wrapped in an anonymous delegate because OwnerEdit.OnShowListing takes a third
            // argument; the wrapper fixes it to EventType.Flat.
            this.AddButton("業主資料", "setup", Keys.F4, 1,
                delegate(object sender, ButtonClickArgs e)
                { OwnerEdit.OnShowListing(sender, e, EventType.Flat); }, null,
                Common.CheckUserKey("setup-owner"));
            // Both this button (F6) and the next (F7) go to OnSetup; only their OnSetupArgs
            // differ. Here ListingPage is false, so the dialog opens with its listing tab hidden.
            this.AddButton("其他設定", "setup", Keys.F6, 1,
                this.OnSetup, new OnSetupArgs(false, true),
                Common.CheckUserKey("setup-other"));
            // ListingPage true turns the same settings dialog into a listing-only view with only a
            // close button and the caption 選擇設定.
            this.AddButton("選擇設定", "setup", Keys.F7, 1,
                this.OnSetup, new OnSetupArgs(true, false),
                Common.CheckUserKey("setup-choose"));
            this.AddButton("過期狀態設定", "setup", Keys.F8, 1,
                delegate(object sender, ButtonClickArgs e)
                { ExpiryEdit.OnShowListing(sender, e); }, null,
                Common.CheckUserKey("setup-expiry"));
            this.AddButton("合約類別設定", "setup", Keys.F9, 1,
                delegate(object sender, ButtonClickArgs e)
                { ContractTypeEdit.OnShowListing(sender, e); }, null,
                Common.CheckUserKey("setup-contracttype"));
            // The delegate discards sender and e because StatusEdit.OnShowListing takes only the
            // status type, here the floor-plan type. Keys.None leaves this and the following
            // buttons without a shortcut key.
            this.AddButton("平面圖狀態設定", "setup", Keys.None, 1,
                delegate(object sender, ButtonClickArgs e)
                { StatusEdit.OnShowListing(StatusType.FloorPlan); }, null,
                Common.CheckUserKey("setup-floorstatus"));
            this.AddButton("系統資料設定", "setup", Keys.None, 1,
                delegate(object sender, ButtonClickArgs e)
                { SettingInfo.ShowSetting(); }, null,
                Common.CheckUserKey("setup-info"));
            this.AddButton("員工管理", "key", Keys.None, 1,
                UserEdit.OnShowListing, null,
                Common.CheckUserKey("setup-user"));
            // The dialog is created in a using block so it is disposed when it closes; its result
            // does not change anything.
            this.AddButton("關於我們", "light", Keys.None, 1,
                delegate(object sender, ButtonClickArgs e)
                {
                    using (AboutForm form = new AboutForm())
                        if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                        }
                }, null, true);
            // Exit is bound to F12 and closes this menu form through the delegate.
            this.AddButton("退出", "cancel", Keys.F12, 1,
                delegate(object sender, ButtonClickArgs e)
                { this.Close(); }, null, true);

            // Called once after all buttons have been added, so the whole set is applied together
            // rather than after each AddButton.
            this.RefreshButton();
        }

        /// <summary>
        /// Click handler for the two settings buttons. It loads every value into a SettingsForm,
        /// shows it modally, and on OK saves values back. Unlike the editors, it reads and writes
        /// the settings store directly rather than through a separate class.
        /// </summary>
        private void OnSetup(object sender, EventArgs e)
        {
            // Precondition: e must be a ButtonClickArgs whose Args is an OnSetupArgs, as the F6
            // and F7 buttons supply. Any other caller makes this cast throw, and a null Args fails
            // at args.ListingPage below.
            OnSetupArgs args = (OnSetupArgs)((ButtonClickArgs)e).Args;
            // The using block disposes the form after ShowDialog returns and after any saving, so
            // all saving below reads form properties while the form still exists.
            using (SettingsForm form = new SettingsForm())
            {
                // Loading stays true while every property below is assigned and is set back to
                // false just before ShowDialog; new property loads must go between these two
                // lines.
                form.Loading = true;
                form.Icon = this.Icon;
                // Start values for the year ranges; the stored strings are then parsed over them.
                // The defaults "5" and "3" match these numbers.
                Decimal passyears = 5;
                Decimal forecastyears = 3;
                // The settings are kept as strings, so the year counts are read as text and parsed
                // to Decimal on the next lines.
                String pyear = Common.GetSetting("passyears", "5");
                String fyear = Common.GetSetting("forecastyears", "3");
                Decimal.TryParse(pyear, out passyears);
                Decimal.TryParse(fyear, out forecastyears);
                // Registry-style values take a section, a key and a default; the image path lives
                // under section Path, key flat-image, and is written back for every user on OK.
                form.ImagePath =
                    Common.GetRegisterValue("Path", "flat-image", "");
                // Only the year ranges, the three invoice counters and the printer and
                // report-designer values are inside this try; a failure here shows a message and
                // the dialog still opens with whatever was assigned before the exception.
                try
                {
                    form.YearBefore = passyears;
                    form.YearAfter = forecastyears;
                    // Counters 1 to 3 are loaded into matching slots of the form; on save, the
                    // same indexes are passed back to SetInvoiceCode, so slot numbers must stay
                    // paired.
                    form.SetNextNumber(1, Common.GetInvoiceCode(1, true, true));
                    form.SetNextNumber(2, Common.GetInvoiceCode(2, true, true));
                    form.SetNextNumber(3, Common.GetInvoiceCode(3, true, true));
                    form.GeneralPrinter =
                        Common.GetRegisterValue("Printer", "generalprinter", "");
                    form.ReportPrinter =
                        Common.GetRegisterValue("Printer", "reportprinter", "");
                    form.ReportDesigner =
                        Common.GetRegisterValue("Design", "report", "");
                }
                catch (Exception error)
                {
                    // The exception text is shown under a fixed heading line, separated by a CR LF
                    // pair.
                    Common.ShowMessage(
                        "發生錯誤\r\n" + error.Message, MessageType.Error);
                }
                // Chooses which part of the dialog is visible: the F7 button sets ListingPage true
                // and gets only the listing with a close button, while the F6 button hides the
                // listing tab and shows the rest.
                if (args.ListingPage)
                {
                    form.ShowCloseButtonOnly();
                    form.ShowListingOnly();
                    form.Text = "選擇設定";
                }
                else
                {
                    form.HideListingTabPage();
                }

                // Reads every AccountGroup row ordered by _auto_id, so the dictionary built below
                // is filled in id order.
                var grp =
                    Common.DBController.Fill("select * from AccountGroup order by _auto_id");
                // Group data is passed to the form only when the table has at least three rows;
                // with fewer, SetGroupData is not called and the form keeps whatever group data it
                // starts with.
                if (grp.Rows.Count >= 3)
                {
                    // Maps each group's _auto_id to a pair of code and account name; the same id
                    // keys are used as the WHERE value when the groups are saved.
                    Dictionary<long, Tuple<String, String>> glist =
                        new Dictionary<long, Tuple<string, string>>();
                    // Indexer assignment, not Add, so a repeated _auto_id would overwrite the
                    // earlier entry instead of throwing.
                    foreach (DataRow row in grp.Rows)
                        glist[Convert.ToInt64(row["_auto_id"])] =
                            new Tuple<String, String>(
                                row["grp_code"].ToString(), row["grp_accname"].ToString());
                    // The form receives the dictionary built from the table rows; saving later
                    // reads a dictionary back from GetGroupData.
                    form.SetGroupData(glist);
                }
                // The balance group code and name are separate settings from the AccountGroup
                // table and are saved only by an admin.
                form.GroupBalanceCode = Common.GetSetting("group_balance_code", "");
                form.GroupBalanceName = Common.GetSetting("group_balance_name", "");

                // Chart-of-account settings are read as long with -1 passed as the default; they
                // are written back only when the form reports ChangeCOA, together with the system
                // start date.
                form.COAMortgage = Common.GetSetting<long>("coa_mortgage", -1);
                form.COAMortgageInterest = Common.GetSetting<long>("coa_mortgage_int", -1);
                form.COALand = Common.GetSetting<long>("coa_land", -1);
                form.COARate = Common.GetSetting<long>("coa_rate", -1);
                form.COAFee = Common.GetSetting<long>("coa_fee", -1);
                form.COAInsurance = Common.GetSetting<long>("coa_insurance", -1);
                form.COAWater = Common.GetSetting<long>("coa_water", -1);
                form.COAElectric = Common.GetSetting<long>("coa_electric", -1);

                // The profit-and-loss and retained profit-and-loss accounts belong to the same
                // ChangeCOA group as the expense accounts above.
                form.COAProfitLoss = Common.GetSetting<long>("coa_pl", -1);
                form.COARetainedProfitLoss = Common.GetSetting<long>("coa_rpl", -1);

                // Date strips any time part, so the form gets midnight of the stored start date.
                form.SystemInitDate = Common.GetSystemStartDate().Date;
                form.CompanyFullName = Common.GetSetting("comp_name", "DEMO Company");
                form.CompanyAddress = Common.GetSetting("comp_address", "");
                form.CompanyTel = Common.GetSetting("comp_tel", "");
                form.CompanyFax = Common.GetSetting("comp_fax", "");
                form.CompanyEmail = Common.GetSetting("comp_email", "");
                form.ReceiptFooter = Common.GetSetting("comp_rec_footer", "");
                form.DebitNoteFooter = Common.GetSetting("comp_dn_footer", "");
                form.DebitNoteDetails = Common.GetSetting("comp_dn_details", "");
                form.ReportSumFlatMortgage = Common.GetSetting("report_sumflat_mor", "");
                form.ReportSumFlat = Common.GetSetting("report_sumflat", "");
                form.ReportSumCar = Common.GetSetting("report_sumcar", "");
                form.ReportSumCOAOthers = Common.GetSetting<long>("report_sumother", -1);
                form.ReportSumCOAMaintenance = Common.GetSetting<long>("report_summain", -1);
                // Colours are stored as 32-bit ARGB integers. Color.Transparent.ToArgb() is
                // 0x00FFFFFF (16777215), White is -1 and Black is -16777216, so the reserve
                // defaults are white text on black.
                int c1 = Common.GetSetting<int>("color_rent", Color.Transparent.ToArgb());
                int c2 = Common.GetSetting<int>("color_paidrent", Color.Transparent.ToArgb());
                int c3 = Common.GetSetting<int>("color_mainheaderfore", Color.Transparent.ToArgb());
                int c4 = Common.GetSetting<int>("color_mainheaderback", Color.Transparent.ToArgb());
                // The reserve colours default to visible values while the four colours above
                // default to transparent.
                int c5 = Common.GetSetting<int>("color_reservefore", Color.White.ToArgb());
                int c6 = Common.GetSetting<int>("color_reserveback", Color.Black.ToArgb());

                // Color.FromArgb(int) rebuilds the colour from the stored integer; saving uses
                // ToArgb so a colour round-trips, e.g. White -1 back to White.
                form.ColorRent = Color.FromArgb(c1);
                form.ColorPaidRent = Color.FromArgb(c2);
                form.ColorMainHeaderFore = Color.FromArgb(c3);
                form.ColorMainHeaderBack = Color.FromArgb(c4);

                form.ReserveForeColor = Color.FromArgb(c5);
                form.ReserveBackColor = Color.FromArgb(c6);
                // Account ids for the daily, monthly and yearly payment kinds and their deposit
                // counterparts; -1 is both the start value and the default text.
                long dialy = -1;
                long monthly = -1;
                long yearly = -1;
                long dialydeposit = -1;
                long monthlydeposit = -1;
                long yearlydeposit = -1;
                // These six are read as strings and parsed, unlike the chart-of-account values
                // above, which use the typed GetSetting<long>.
                long.TryParse(Common.GetSetting("dialyaccount", "-1"), out dialy);
                long.TryParse(Common.GetSetting("monthaccount", "-1"), out monthly);
                long.TryParse(Common.GetSetting("yearaccount", "-1"), out yearly);
                long.TryParse(Common.GetSetting("dialyaccountdeposit", "-1"), out dialydeposit);
                long.TryParse(Common.GetSetting("monthaccountdeposit", "-1"), out monthlydeposit);
                long.TryParse(Common.GetSetting("yearaccountdeposit", "-1"), out yearlydeposit);
                // Assigned to the form only after all six parses have run; saving writes each back
                // with ToString, so 42 becomes "42".
                form.DailyAccount = dialy;
                form.MonthlyAccount = monthly;
                form.YearlyAccount = yearly;
                form.DailyAccountDeposit = dialydeposit;
                form.MonthlyAccountDeposit = monthlydeposit;
                form.YearlyAccountDeposit = yearlydeposit;

                // Contract print texts: remarks, two payee blocks (payable, account, bank, sign)
                // and three footer notes, all free text defaulting to empty.
                form.ContractRemark = Common.GetSetting("contract_remark", "");
                form.ContractPayable1 = Common.GetSetting("contract_payable1", "");
                form.ContractAccount1 = Common.GetSetting("contract_account1", "");
                form.ContractBank1 = Common.GetSetting("contract_bank1", "");
                form.ContractSign1 = Common.GetSetting("contract_sign1", "");
                form.ContractPayable2 = Common.GetSetting("contract_payable2", "");
                form.ContractAccount2 = Common.GetSetting("contract_account2", "");
                form.ContractBank2 = Common.GetSetting("contract_bank2", "");
                form.ContractSign2 = Common.GetSetting("contract_sign2", "");
                form.ContractLeftFooter = Common.GetSetting("contract_leftfooter", "");
                form.ContractRightFooter = Common.GetSetting("contract_rightfooter", "");
                form.ContractFooterNote = Common.GetSetting("contract_footernote", "");
                form.ContractFooterNote2 = Common.GetSetting("contract_footernote2", "");
                form.ContractFooterNote3 = Common.GetSetting("contract_footernote3", "");
                form.InvoiceRemark = Common.GetSetting("invoice_remark", "");
                form.DepositRemark = Common.GetSetting("deposit_remark", "");
                form.InvoiceFooter = Common.GetSetting("invoice_footer", "");
                form.InvoiceTotalRemark = Common.GetSetting("invoice_total_remark", "");

                // Number of months for debit notes, defaulting to 3 and saved back as plain
                // integer text.
                form.InvoiceDNMonths = Common.GetSetting<int>("invoice_dn_month", 3);
                form.SMSLink = Common.GetSetting("sms_link", "");
                form.WebClientLink = Common.GetSetting("webcustomer_link", "");
                // Contract and customer counters come back as text; on save they are written only
                // if they parse as Int32.
                form.ContractNextNumber = Common.GetContractCode(true, true);
                form.CustomerNextNumber = Common.GetCustomerCode(true, true);

                // Default receipt message template; the words in braces are left as literal
                // placeholder tokens in the text.
                form.SMSReceipt = Common.GetSetting("sms_invoice_receipt", "[{company}]，親愛的{custname}，在。[{paiddate}]已收到您的款項︰{paidamount}，發票編號︰{invcode}。謝謝您的支持，{company}上。");
                form.SMSNotice = Common.GetSetting("sms_invoice_notice", "");

                form.ReceptCompanyName = Common.GetSetting("receipt-company-name", "");
                // Read as a bool and saved with bool.ToString(), so this one setting holds "True"
                // or "False" rather than the "1" or "0" used by most flags here.
                form.UseCustomerAutoCode = Common.GetSetting<bool>("autocode_customer", false);

                form.ContractExp1 = Common.GetSetting("contract_exp1", "");
                form.ContractExp2 = Common.GetSetting("contract_exp2", "");
                form.ContractDep1 = Common.GetSetting("contract_dep1", "");
                form.ContractDep2 = Common.GetSetting("contract_dep2", "");
                form.ContractAgree1 = Common.GetSetting("contract_agree1", "");
                form.ContractAgree2 = Common.GetSetting("contract_agree2", "");
                // Flags kept as "1" or "0" strings: only the exact text "1" counts as true, and
                // saving writes "1" or "0" again.
                form.ExtraInfo = Common.GetSetting("contract_extra", "0") == "1";
                form.ContractFormat = Common.GetSetting("contract_format", "");
                form.ReceiptFormat = Common.GetSetting("receipt_format", "");
                form.InvoiceFormat = Common.GetSetting("invoice_format", "");

                form.UseSmallFont = Common.GetSetting("contract_small_font", "0") == "1";

                // The company logo is stored as an image under its own key and saved back with
                // SaveImage rather than SetSetting.
                form.LogoImage = Common.GetImage("comp_logo");
                form.CellSeparator = Common.GetSetting("floorplan_cell_sep", "");
                // Rent start day defaults to 1 (Decimal.One), and whether it is used is a separate
                // integer flag where only 1 means on.
                form.RentStartDay = Common.GetSetting<Decimal>("rent_start_day", Decimal.One);
                form.UseRentStartDay = Common.GetSetting<int>("use_rent_start_day", 0) == 1;
                form.CompanyPrefix = Common.GetSetting("company_prefix", "");
                // A .NET composite format string; {0:00000000} pads argument 0 to eight digits, so
                // 42 formats as 00000042 after arguments 1 and 2.
                form.AutoNoFormat = Common.GetSetting("autono_format", "{1}{2}{0:00000000}");
                form.ShowCompanyHeader = Common.GetSetting("report_comp_header", "0") == "1";
                // Default list of unit words, one per line separated by CR LF.
                form.ExtraUnit = Common.GetSetting("extra_unit", "月\r\n日\r\n年\r\n張\r\n個\r\n件\r\n度\r\n項");
                form.InvoiceShowRemark = Common.GetSetting("report_show_remark", "0") == "1";
                form.InvoiceUseCompanyName = Common.GetSetting<int>("report_company_name", 0);
                form.InvoieUseCompanyAddress = Common.GetSetting<int>("report_company_address", 0);
                form.InvoieUseCompanyTel = Common.GetSetting<int>("report_company_tel", 0);
                form.NoRentExpense = Common.GetSetting("exp_no_rent", "0") == "1";
                form.NoDepositExpense = Common.GetSetting("exp_no_deposit", "0") == "1";
                form.NoCardExpense = Common.GetSetting("exp_no_card", "0") == "1";
                form.UsePromotePrice = Common.GetSetting("exp_use_proprice", "0") == "1";
                form.UseFirstDay = Common.GetSetting("use_first_day", "0") == "1";
                form.UseOwnerSign = Common.GetSetting("use_owner_sign", "0") == "1";
                form.PrintDepositCard = Common.GetSetting("print_deposit_card", "0") == "1";
                form.ShowInvoiceNoDeposit = Common.GetSetting("print_invoice_nodeposit", "0") == "1";
                form.ShowInvoiceNoCard = Common.GetSetting("print_invoice_nocard", "0") == "1";
                form.ShowInvoiceRemark = Common.GetSetting("print_invoice_remark", "0") == "1";
                form.ShowInvoiceSign = Common.GetSetting("print_invoice_sign", "0") == "1";
                // The invoice print type is held as integer text and converted with
                // Convert.ToInt32.
                form.InvoicePrintType = Convert.ToInt32(Common.GetSetting("print_invoice_type", "0"));
                form.PaymentTypeMonthlyOnly = Common.GetSetting("payment_monthly_only", "0") == "1";
                // Default day offsets for the outstanding report, one per line; positive and
                // negative values are both kept as text.
                form.OutstandingReportDays =
                    Common.GetSetting("report_out_days", "30\r\n15\r\n7\r\n-7\r\n-15\r\n-30\r\n");
                form.InvoiceGroupRent = Common.GetSetting("print_invoice_grouprent", "0") == "1";
                form.ContractPrintHideLogo = Common.GetSetting("contract_hide_logo_footer", "0") == "1";
                form.ContractPrintTopMargin = Common.GetSetting<int>("contract_top_margin", 0);
                form.ContractPrintBottomMargin = Common.GetSetting<int>("contract_bottom_margin", 0);
                form.InvoicePrintTopMargin = Common.GetSetting<int>("invoice_top_margin", 0);
                form.InvoicePrintBottomMargin = Common.GetSetting<int>("invoice_bottom_margin", 0);
                form.InvoicePrintHeaderLeftMargin = Common.GetSetting<int>("invoice_hd_left_margin", 0);
                form.InvoiceShowFloorName = Common.GetSetting("print_invoice_floorname", "0") == "1";

                form.BankInfoContractVisible = Common.GetSetting("bank_con_visible", "0") == "1";
                form.BankInfoContractCaption = Common.GetSetting("bank_con_caption", "");
                form.BankInfoContract1 = Common.GetSetting("bank_con_1", "");
                form.BankInfoContract2 = Common.GetSetting("bank_con_2", "");
                form.BankInfoContract3 = Common.GetSetting("bank_con_3", "");

                form.BankInfoInvoiceVisible = Common.GetSetting("bank_inv_visible", "0") == "1";
                form.BankInfoInvoiceCaption = Common.GetSetting("bank_inv_caption", "");
                form.BankInfoInvoice1 = Common.GetSetting("bank_inv_1", "");
                form.BankInfoInvoice2 = Common.GetSetting("bank_inv_2", "");
                form.BankInfoInvoice3 = Common.GetSetting("bank_inv_3", "");

                form.InvoiceCustomItemRent = Common.GetSetting("inv_custom_itemrent", "");
                form.InvoiceCustomItemRentUnit = Common.GetSetting("inv_custom_itemrentunit", "");
                form.InvoiceCustomItemDeposit = Common.GetSetting("inv_custom_itemdeposit", "");
                form.InvoiceCustomItemDepositUnit = Common.GetSetting("inv_custom_itemdepositunit", "");
                form.InvoiceCustomItemCard = Common.GetSetting("inv_custom_itemcard", "");
                form.InvoiceCustomItemCardUnit = Common.GetSetting("inv_custom_itemcardunit", "");
                form.InvoiceCustomItemEnabled = Common.GetSetting("inv_custom_itemenabled", "0") == "1";

                form.ContractExpItemList = Common.GetSetting("contract_extra_item_list", "");
                // Called only after all seven custom-item settings and the extra item list have
                // been assigned to the form.
                form.RefreshInvoiceCustomItem();
                // Default uses the file-dialog filter syntax of description|pattern pairs: PDF
                // files first, then all files.
                form.ContractFileFilter = Common.GetSetting("contract_file_filter", "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*");
                form.ContractFileSize = Common.GetSetting<Decimal>("contract_file_size", 5);

                // A numeric setting, unlike floorplan_cell_sep above, which is text.
                form.CellSeparatorPrint =
                    Common.GetSetting<long>("floorplan_cell_sep_print", 0);
                form.PrintReceptShowOpening = Common.GetSetting<int>("rec_print_showopening", 0) == 1;

                // Default date pattern day/month/four-digit year; a separate flag, true only for
                // "1", turns it on.
                form.PrintDateFormat = Common.GetSetting("print_date_format", "dd/MM/yyyy");
                form.PrintDateFormatEnabled = (Common.GetSetting("print_date_format_enabled", "0") == "1");
                form.InvoiceShowPaymentMethod = (Common.GetSetting<int>("inv_print_showpaymethod", 0) == 1);
                form.InvoiceShowPaymentMethodFormat = Common.GetSetting("inv_print_showpaymethod_format", "繳款方式: [pay_method]");
                form.UseOwnerPaymentInfo = (Common.GetSetting<int>("inv_print_ownerpayinfo", 0) == 1);
                form.FloorplanShowSize = (Common.GetSetting<int>("floorplan_show_size", 0) == 1);

                form.UseContractCustomCode = (Common.GetSetting<int>("contract_custom_code", 0) == 1);

                // Proportional rent shows whether to display it, plus two decimal settings; on
                // save, the first is written with no decimal places and the second with plain
                // ToString.
                form.ShowProportionRent = (Common.GetSetting<int>("show_proportion_rent", 0) == 1);
                form.ProportionRentDecimal = Common.GetSetting<decimal>("show_proportion_rent_decimal", decimal.Zero);
                form.ProportionRentDecimalCarry = Common.GetSetting<decimal>("show_proportion_rent_decimal_carray", decimal.Zero);

                form.PrintContractCustomEnabled = (Common.GetSetting<int>("contract_custom_enabled", 0) == 1);
                form.PrintContractCustomHeader1 = Common.GetSetting("contract_custom_header1", "");
                form.PrintContractCustomHeader2 = Common.GetSetting("contract_custom_header2", "");
                form.PrintContractCustomPersonInfo = Common.GetSetting("contract_custom_person_info", "");
                form.PrintContractCustomPersonNo = Common.GetSetting("contract_custom_person_no", "");
                form.PrintContractCustomPersonName = Common.GetSetting("contract_custom_person_name", "");
                form.PrintContractCustomAgree = Common.GetSetting("contract_custom_agree", "");

                form.ReceiptShowContract = (Common.GetSetting<int>("receipt_show_contract", 0) == 1);

                form.InvoiceTitleCenter = (Common.GetSetting<int>("inv_print_title_center", 0) == 1);

                form.FooterSignLine1 = Common.GetSetting("receipt-footer-left-line1", "");
                form.FooterSignLine2 = Common.GetSetting("receipt-footer-left-line2", "");
                form.FooterSignLine3 = Common.GetSetting("receipt-footer-left-line3", "");
                form.FooterSignLine4 = Common.GetSetting("receipt-footer-left-line4", "");

                form.CustomCompanyHeader = (Common.GetSetting<int>("inv_print_header_enabled", 0) == 1);
                form.CustomCompanyHeaderAlign = Common.GetSetting("inv_print_header_align", "");
                form.CustomCompanyHeaderText = Common.GetSetting("inv_print_header_text", "");

                // Default is a comma-separated list of month counts.
                form.MonthSelectionList = Common.GetSetting("month-selection-list", "1,2,4,6,8,12,24");

                // Loading is cleared only after every property is set, right before the dialog is
                // shown.
                form.Loading = false;

                // Nothing is written unless the dialog returns OK; cancelling leaves all stored
                // values as they were.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Format f0 writes the year counts with no decimal places, so a value of 5 is
                    // saved as "5".
                    Common.SetSetting("passyears", form.YearBefore.ToString("f0"));
                    Common.SetSetting("forecastyears", form.YearAfter.ToString("f0"));

                    // The three invoice counters and the contract and customer counters are
                    // written only when the form reports a change, so an OK without a change
                    // leaves them untouched.
                    if (form.GetChangeNextNumber())
                    {
                        Common.SetInvoiceCode(1, form.GetNextNumber(1));
                        Common.SetInvoiceCode(2, form.GetNextNumber(2));
                        Common.SetInvoiceCode(3, form.GetNextNumber(3));

                        // A counter is written only if its text parses as Int32: "12" sets 12,
                        // while text with letters or out-of-range numbers is skipped without a
                        // message.
                        int c = 0;
                        if (Int32.TryParse(form.ContractNextNumber, out c)) Common.SetContractCode(c);
                        if (Int32.TryParse(form.CustomerNextNumber, out c)) Common.SetCustomerCode(c);
                    }
                    // These registry values are saved for every user who presses OK, before the
                    // admin check; everything after it is saved only for an admin.
                    Common.SetRegisterValue("Printer", "generalprinter", form.GeneralPrinter);
                    Common.SetRegisterValue("Printer", "reportprinter", form.ReportPrinter);
                    Common.SetRegisterValue("Design", "report", form.ReportDesigner);
                    Common.SetRegisterValue("Path", "flat-image", form.ImagePath);
                    // Non-admin users get no saves beyond this point, so changes they make in the
                    // dialog to groups, company, colours, printing or invoice settings are
                    // dropped.
                    if (Common.IsAdmin())
                    {
                        #region group code
                        // Groups are saved only when the form returns at least three entries, the
                        // same threshold used when loading.
                        Dictionary<long, Tuple<String, String>> glist =
                            form.GetGroupData();
                        if (glist.Count >= 3)
                            foreach (long key in glist.Keys)
                            {
                                // Each group is updated by its _auto_id with parameter values
                                // rather than text joined into the SQL; an id with no matching row
                                // updates nothing.
                                String query =
                                    "update AccountGroup set grp_code = @1, grp_accname = @2 where _auto_id = @3";
                                // One command is built per group and run immediately, so groups
                                // before a failing update stay written.
                                CommandInfo cmd = new CommandInfo(query, EvlaViaCore.Database.CommandType.Query);
                                cmd.AddParameter("@1", DbType.String, glist[key].Item1);
                                cmd.AddParameter("@2", DbType.String, glist[key].Item2);
                                cmd.AddParameter("@3", DbType.Int64, key);
                                var r = Common.DBController.Execute(cmd);
                            }
                        Common.SetSetting("group_balance_code",
                            form.GroupBalanceCode);
                        Common.SetSetting("group_balance_name",
                            form.GroupBalanceName);
                        #endregion
                        // ChangeCOA gates the ten chart-of-account settings and the system start
                        // date as one group; otherwise they stay as stored.
                        if (form.ChangeCOA)
                        {
                            Common.SetSetting("coa_mortgage", form.COAMortgage.ToString());
                            Common.SetSetting("coa_mortgage_int", form.COAMortgageInterest.ToString());
                            Common.SetSetting("coa_land", form.COALand.ToString());
                            Common.SetSetting("coa_rate", form.COARate.ToString());
                            Common.SetSetting("coa_fee", form.COAFee.ToString());
                            Common.SetSetting("coa_insurance", form.COAInsurance.ToString());
                            Common.SetSetting("coa_water", form.COAWater.ToString());
                            Common.SetSetting("coa_electric", form.COAElectric.ToString());

                            Common.SetSetting("coa_pl", form.COAProfitLoss.ToString());
                            Common.SetSetting("coa_rpl", form.COARetainedProfitLoss.ToString());

                            // The start date is written through its own setter rather than
                            // SetSetting.
                            Common.SetSystemStartDate(form.SystemInitDate);
                        }
                        // From here on, each value is written unconditionally for an admin, using
                        // the same key it was read from above.
                        Common.SetSetting("comp_name", form.CompanyFullName);
                        Common.SetSetting("comp_address", form.CompanyAddress);
                        Common.SetSetting("comp_tel", form.CompanyTel);
                        Common.SetSetting("comp_fax", form.CompanyFax);
                        Common.SetSetting("comp_email", form.CompanyEmail);
                        Common.SetSetting("comp_rec_footer", form.ReceiptFooter);
                        Common.SetSetting("comp_dn_footer", form.DebitNoteFooter);
                        Common.SetSetting("comp_dn_details", form.DebitNoteDetails);
                        Common.SetSetting("report_sumflat_mor", form.ReportSumFlatMortgage);
                        Common.SetSetting("report_sumflat", form.ReportSumFlat);
                        Common.SetSetting("report_sumcar", form.ReportSumCar);
                        Common.SetSetting("report_sumother", form.ReportSumCOAOthers.ToString());
                        Common.SetSetting("report_summain", form.ReportSumCOAMaintenance.ToString());
                        // Colours are written as ARGB integer text, e.g. Black as "-16777216",
                        // which Color.FromArgb restores on the next load.
                        Common.SetSetting("color_rent", form.ColorRent.ToArgb().ToString());
                        Common.SetSetting("color_paidrent", form.ColorPaidRent.ToArgb().ToString());
                        Common.SetSetting("color_mainheaderfore", form.ColorMainHeaderFore.ToArgb().ToString());
                        Common.SetSetting("color_mainheaderback", form.ColorMainHeaderBack.ToArgb().ToString());
                        Common.SetSetting("color_reservefore", form.ReserveForeColor.ToArgb().ToString());
                        Common.SetSetting("color_reserveback", form.ReserveBackColor.ToArgb().ToString());
                        // Written with ToString, so -1 is stored as "-1" and parses back to -1 on
                        // the next load.
                        Common.SetSetting("dialyaccount", form.DailyAccount.ToString());
                        Common.SetSetting("monthaccount", form.MonthlyAccount.ToString());
                        Common.SetSetting("yearaccount", form.YearlyAccount.ToString());
                        Common.SetSetting("dialyaccountdeposit", form.DailyAccountDeposit.ToString());
                        Common.SetSetting("monthaccountdeposit", form.MonthlyAccountDeposit.ToString());
                        Common.SetSetting("yearaccountdeposit", form.YearlyAccountDeposit.ToString());
                        Common.SetSetting("contract_remark", form.ContractRemark);
                        Common.SetSetting("contract_payable1", form.ContractPayable1);
                        Common.SetSetting("contract_account1", form.ContractAccount1);
                        Common.SetSetting("contract_bank1", form.ContractBank1);
                        Common.SetSetting("contract_sign1", form.ContractSign1);
                        Common.SetSetting("contract_payable2", form.ContractPayable2);
                        Common.SetSetting("contract_account2", form.ContractAccount2);
                        Common.SetSetting("contract_bank2", form.ContractBank2);
                        Common.SetSetting("contract_sign2", form.ContractSign2);
                        Common.SetSetting("contract_leftfooter", form.ContractLeftFooter);
                        Common.SetSetting("contract_rightfooter", form.ContractRightFooter);
                        Common.SetSetting("contract_footernote", form.ContractFooterNote);
                        Common.SetSetting("contract_footernote2", form.ContractFooterNote2);
                        Common.SetSetting("contract_footernote3", form.ContractFooterNote3);
                        Common.SetSetting("invoice_remark", form.InvoiceRemark);
                        Common.SetSetting("deposit_remark", form.DepositRemark);
                        Common.SetSetting("invoice_footer", form.InvoiceFooter);
                        Common.SetSetting("invoice_total_remark", form.InvoiceTotalRemark);
                        Common.SetSetting("invoice_dn_month", form.InvoiceDNMonths.ToString());
                        Common.SetSetting("sms_link", form.SMSLink);
                        Common.SetSetting("webcustomer_link", form.WebClientLink);
                        Common.SetSetting("sms_invoice_receipt", form.SMSReceipt);
                        Common.SetSetting("sms_invoice_notice", form.SMSNotice);
                        Common.SetSetting("receipt-company-name", form.ReceptCompanyName);
                        // Stored as "True" or "False" by bool.ToString().
                        Common.SetSetting("autocode_customer", form.UseCustomerAutoCode.ToString());
                        Common.SetSetting("contract_exp1", form.ContractExp1);
                        Common.SetSetting("contract_exp2", form.ContractExp2);
                        Common.SetSetting("contract_dep1", form.ContractDep1);
                        Common.SetSetting("contract_dep2", form.ContractDep2);
                        Common.SetSetting("contract_agree1", form.ContractAgree1);
                        Common.SetSetting("contract_agree2", form.ContractAgree2);
                        // Booleans are turned back into "1" or "0" to match the == "1" checks used
                        // when loading.
                        Common.SetSetting("contract_extra", form.ExtraInfo ? "1" : "0");
                        Common.SetSetting("contract_format", form.ContractFormat);
                        Common.SetSetting("receipt_format", form.ReceiptFormat);
                        Common.SetSetting("invoice_format", form.InvoiceFormat);

                        Common.SetSetting("contract_small_font",
                            form.UseSmallFont ? "1" : "0");

                        // The logo goes through SaveImage, called here with a false third
                        // argument.
                        Common.SaveImage("comp_logo", form.LogoImage, false);
                        Common.SetSetting("floorplan_cell_sep", form.CellSeparator);
                        Common.SetSetting("rent_start_day", form.RentStartDay.ToString());
                        Common.SetSetting("use_rent_start_day",
                            form.UseRentStartDay ? "1" : "0");
                        Common.SetSetting("company_prefix", form.CompanyPrefix);
                        Common.SetSetting("autono_format", form.AutoNoFormat);
                        Common.SetSetting("report_comp_header",
                            form.ShowCompanyHeader ? "1" : "0");
                        Common.SetSetting("extra_unit", form.ExtraUnit);
                        Common.SetSetting("report_show_remark",
                            form.InvoiceShowRemark ? "1" : "0");
                        Common.SetSetting("report_company_name",
                            form.InvoiceUseCompanyName.ToString());
                        Common.SetSetting("report_company_address",
                            form.InvoieUseCompanyAddress.ToString());
                        Common.SetSetting("report_company_tel",
                            form.InvoieUseCompanyTel.ToString());
                        Common.SetSetting("exp_no_rent",
                            form.NoRentExpense ? "1" : "0");
                        Common.SetSetting("exp_no_deposit",
                            form.NoDepositExpense ? "1" : "0");
                        Common.SetSetting("exp_no_card",
                            form.NoCardExpense ? "1" : "0");
                        Common.SetSetting("exp_use_proprice",
                            form.UsePromotePrice ? "1" : "0");
                        Common.SetSetting("use_first_day",
                            form.UseFirstDay ? "1" : "0");
                        Common.SetSetting("use_owner_sign",
                            form.UseOwnerSign ? "1" : "0");
                        Common.SetSetting("print_deposit_card",
                            form.PrintDepositCard ? "1" : "0");

                        Common.SetSetting("print_invoice_nodeposit",
                            form.ShowInvoiceNoDeposit ? "1" : "0");
                        Common.SetSetting("print_invoice_nocard",
                            form.ShowInvoiceNoCard ? "1" : "0");
                        Common.SetSetting("print_invoice_remark",
                            form.ShowInvoiceRemark ? "1" : "0");
                        Common.SetSetting("print_invoice_sign",
                            form.ShowInvoiceSign ? "1" : "0");
                        Common.SetSetting("print_invoice_type",
                            form.InvoicePrintType.ToString());
                        Common.SetSetting("payment_monthly_only",
                            form.PaymentTypeMonthlyOnly ? "1" : "0");
                        Common.SetSetting("report_out_days", form.OutstandingReportDays);

                        Common.SetSetting("print_invoice_grouprent",
                            form.InvoiceGroupRent ? "1" : "0");

                        Common.SetSetting("contract_hide_logo_footer",
                            form.ContractPrintHideLogo ? "1" : "0");
                        Common.SetSetting("contract_top_margin",
                            form.ContractPrintTopMargin.ToString());
                        Common.SetSetting("contract_bottom_margin",
                            form.ContractPrintBottomMargin.ToString());
                        Common.SetSetting("invoice_top_margin",
                            form.InvoicePrintTopMargin.ToString());
                        Common.SetSetting("invoice_bottom_margin",
                            form.InvoicePrintBottomMargin.ToString());
                        Common.SetSetting("invoice_hd_left_margin",
                            form.InvoicePrintHeaderLeftMargin.ToString());

                        Common.SetSetting("print_invoice_floorname",
                            form.InvoiceShowFloorName ? "1" : "0");

                        Common.SetSetting("bank_con_visible",
                            form.BankInfoContractVisible ? "1" : "0");
                        Common.SetSetting("bank_con_caption", form.BankInfoContractCaption);
                        Common.SetSetting("bank_con_1", form.BankInfoContract1);
                        Common.SetSetting("bank_con_2", form.BankInfoContract2);
                        Common.SetSetting("bank_con_3", form.BankInfoContract3);

                        Common.SetSetting("bank_inv_visible",
                            form.BankInfoInvoiceVisible ? "1" : "0");
                        Common.SetSetting("bank_inv_caption", form.BankInfoInvoiceCaption);
                        Common.SetSetting("bank_inv_1", form.BankInfoInvoice1);
                        Common.SetSetting("bank_inv_2", form.BankInfoInvoice2);
                        Common.SetSetting("bank_inv_3", form.BankInfoInvoice3);

                        Common.SetSetting("inv_custom_itemrent", form.InvoiceCustomItemRent);
                        Common.SetSetting("inv_custom_itemrentunit", form.InvoiceCustomItemRentUnit);
                        Common.SetSetting("inv_custom_itemdeposit", form.InvoiceCustomItemDeposit);
                        Common.SetSetting("inv_custom_itemdepositunit", form.InvoiceCustomItemDepositUnit);
                        Common.SetSetting("inv_custom_itemcard", form.InvoiceCustomItemCard);
                        Common.SetSetting("inv_custom_itemcardunit", form.InvoiceCustomItemCardUnit);
                        Common.SetSetting("inv_custom_itemenabled", form.InvoiceCustomItemEnabled ? "1" : "0");

                        Common.SetSetting("contract_extra_item_list", form.ContractExpItemList);

                        Common.SetSetting("contract_file_filter", form.ContractFileFilter);
                        Common.SetSetting("contract_file_size", form.ContractFileSize.ToString());

                        Common.SetSetting("floorplan_cell_sep_print", form.CellSeparatorPrint.ToString());

                        Common.SetSetting("rec_print_showopening", form.PrintReceptShowOpening ? "1" : "0");

                        Common.SetSetting("print_date_format", form.PrintDateFormat);
                        Common.SetSetting("print_date_format_enabled", form.PrintDateFormatEnabled ? "1" : "0");
                        Common.SetSetting("inv_print_showpaymethod", form.InvoiceShowPaymentMethod ? "1" : "0");
                        Common.SetSetting("inv_print_showpaymethod_format", form.InvoiceShowPaymentMethodFormat);
                        Common.SetSetting("inv_print_ownerpayinfo", form.UseOwnerPaymentInfo ? "1" : "0");
                        Common.SetSetting("floorplan_show_size", form.FloorplanShowSize ? "1" : "0");

                        Common.SetSetting("contract_custom_code", form.UseContractCustomCode ? "1" : "0");

                        Common.SetSetting("show_proportion_rent", form.ShowProportionRent ? "1" : "0");
                        // Format f0 drops any decimal places before saving this value, so 2 is
                        // stored as "2".
                        Common.SetSetting("show_proportion_rent_decimal", form.ProportionRentDecimal.ToString("f0"));
                        // This value uses plain ToString, so its decimals are kept, e.g. 0.5 stays
                        // "0.5".
                        Common.SetSetting("show_proportion_rent_decimal_carray", form.ProportionRentDecimalCarry.ToString());

                        Common.SetSetting("contract_custom_enabled", form.PrintContractCustomEnabled ? "1" : "0");
                        Common.SetSetting("contract_custom_header1", form.PrintContractCustomHeader1);
                        Common.SetSetting("contract_custom_header2", form.PrintContractCustomHeader2);
                        Common.SetSetting("contract_custom_person_info", form.PrintContractCustomPersonInfo);
                        Common.SetSetting("contract_custom_person_no", form.PrintContractCustomPersonNo);
                        Common.SetSetting("contract_custom_person_name", form.PrintContractCustomPersonName);
                        Common.SetSetting("contract_custom_agree", form.PrintContractCustomAgree);

                        Common.SetSetting("receipt_show_contract", form.ReceiptShowContract ? "1" : "0");

                        Common.SetSetting("receipt-footer-left-line1", form.FooterSignLine1);
                        Common.SetSetting("receipt-footer-left-line2", form.FooterSignLine2);
                        Common.SetSetting("receipt-footer-left-line3", form.FooterSignLine3);
                        Common.SetSetting("receipt-footer-left-line4", form.FooterSignLine4);

                        Common.SetSetting("inv_print_title_center", form.InvoiceTitleCenter ? "1" : "0");

                        Common.SetSetting("inv_print_header_enabled", form.CustomCompanyHeader ? "1" : "0");
                        Common.SetSetting("inv_print_header_align", form.CustomCompanyHeaderAlign);
                        Common.SetSetting("inv_print_header_text", form.CustomCompanyHeaderText);

                        Common.SetSetting("month-selection-list", form.MonthSelectionList);

                        // Runs after print_date_format and its flag have been saved, and only in
                        // the admin branch.
                        FlatInvoiceReport.ItemInfo.RefreshDateFormat();
                    }
                }
            }
        }

        /// <summary>
        /// Argument object carried by the two setup buttons and read back in OnSetup through
        /// ButtonClickArgs.Args.
        /// </summary>
        private class OnSetupArgs : EventArgs
        {
            public OnSetupArgs(Boolean pListingPage, Boolean pOtherPage)
            {
                this.ListingPage = pListingPage;
                this.OtherPage = pOtherPage;
            }
            /// <summary>
            /// Only ListingPage is read in OnSetup: true gives the listing-only view, false hides
            /// the listing tab. The constructor always overwrites both field initializers.
            /// </summary>
            public Boolean ListingPage = true;
            public Boolean OtherPage = true;
        }

        /// <summary>
        /// Releases the designer container when disposing managed resources, then lets the base
        /// form finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets up the designer container, font-based scaling and the default caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SystemSetupForm";
        }

        /// <summary>
        /// Closes this form, the same action as the Exit button's delegate.
        /// </summary>
        private void lb(object sender, ButtonClickArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
