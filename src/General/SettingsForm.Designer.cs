using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using memdb;
using System.Drawing.Imaging;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors;

namespace rental.General
{
	public partial class SettingsForm : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.aCommandPanel = new System.Windows.Forms.Panel();
			this.aClose = new memdb.controls.button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.aCancel = new memdb.controls.button();
			this.aOk = new memdb.controls.button();
			this.aReportSumTabPage = new System.Windows.Forms.TabPage();
			this.label39 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.aCOAReportSumMaintenance = new System.Windows.Forms.ComboBox();
			this.label36 = new System.Windows.Forms.Label();
			this.aCOAReportSumOthers = new System.Windows.Forms.ComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.aSumFlatMortgageTabPage = new System.Windows.Forms.TabPage();
			this.aReportSumFlatMortgage = new System.Windows.Forms.TextBox();
			this.aSumFlatTabPage = new System.Windows.Forms.TabPage();
			this.aReportSumFlat = new System.Windows.Forms.TextBox();
			this.aSumCarTabPage = new System.Windows.Forms.TabPage();
			this.aReportSumCar = new System.Windows.Forms.TextBox();
			this.aCompanyTabPage = new System.Windows.Forms.TabPage();
			this.label70 = new System.Windows.Forms.Label();
			this.aLogo = new DevExpress.XtraEditors.PictureEdit();
			this.aCompanyEmail = new System.Windows.Forms.TextBox();
			this.aCompanyFax = new System.Windows.Forms.TextBox();
			this.aCompanyAddress = new System.Windows.Forms.TextBox();
			this.aCompanyTel = new System.Windows.Forms.TextBox();
			this.aCompanyName = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.aChartOfAccountTabPage = new System.Windows.Forms.TabPage();
			this.aChangeCOA = new System.Windows.Forms.CheckBox();
			this.aCOAGroup = new System.Windows.Forms.GroupBox();
			this.aAccountTab = new System.Windows.Forms.TabControl();
			this.aCOAExpenseTabPage = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.aCOARate = new System.Windows.Forms.ComboBox();
			this.aCOAFee = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.aCOAInsurance = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.aCOAElectric = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.aCOAWater = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.aCOALand = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.aCOAMortgage = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.aCOAMortgageInterest = new System.Windows.Forms.ComboBox();
			this.aCOAOthersTabPage = new System.Windows.Forms.TabPage();
			this.label28 = new System.Windows.Forms.Label();
			this.aCOARetainedProfitLoss = new System.Windows.Forms.ComboBox();
			this.label27 = new System.Windows.Forms.Label();
			this.aCOAProfitLoss = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.aSystemInitDate = new System.Windows.Forms.DateTimePicker();
			this.label26 = new System.Windows.Forms.Label();
			this.aAccountTabPage = new System.Windows.Forms.TabPage();
			this.aGroupBalanceName = new System.Windows.Forms.TextBox();
			this.aGroupBalanceCode = new System.Windows.Forms.TextBox();
			this.aGroupName3 = new System.Windows.Forms.TextBox();
			this.aGroupName2 = new System.Windows.Forms.TextBox();
			this.aGroupName1 = new System.Windows.Forms.TextBox();
			this.aGroupCode3 = new System.Windows.Forms.TextBox();
			this.aGroupCode2 = new System.Windows.Forms.TextBox();
			this.aGroupCode1 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.aGroupCaption3 = new System.Windows.Forms.Label();
			this.aGroupCaption2 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.aGroupCaption1 = new System.Windows.Forms.Label();
			this.aDesignTabPage = new System.Windows.Forms.TabPage();
			this.aBrowseReportDesigner = new memdb.controls.button();
			this.aReportDesigner = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.aPrintTabPage = new System.Windows.Forms.TabPage();
			this.aFooterTab = new System.Windows.Forms.TabControl();
			this.aReceiptTabPage = new System.Windows.Forms.TabPage();
			this.aReceiptFooter = new System.Windows.Forms.TextBox();
			this.aDebitNoteFooterTabPage = new System.Windows.Forms.TabPage();
			this.aDebitNoteFooter = new System.Windows.Forms.TextBox();
			this.aDebitNoteDetailsTabPage = new System.Windows.Forms.TabPage();
			this.aDebitNoteDetails = new System.Windows.Forms.TextBox();
			this.aDebitNoteDetailsLabel = new System.Windows.Forms.Label();
			this.aReportPrinter = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.aGeneralPrinter = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.aListingsTabPage = new System.Windows.Forms.TabPage();
			this.label25 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.aPaymentPercent = new memdb.controls.numberinput();
			this.label5 = new System.Windows.Forms.Label();
			this.aSource = new rental.Master.ListingCommand();
			this.aSalesType = new rental.Master.ListingCommand();
			this.aPayment = new rental.Master.ListingCommand();
			this.aGeneralTabPage = new System.Windows.Forms.TabPage();
			this.aMonthSelection = new System.Windows.Forms.TextBox();
			this.label120 = new System.Windows.Forms.Label();
			this.label121 = new System.Windows.Forms.Label();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.aExtraUnit = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.aOutstandingReportDays = new System.Windows.Forms.TextBox();
			this.label82 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.aContractExpItemList = new System.Windows.Forms.TextBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label93 = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.aInvoiceFormat = new System.Windows.Forms.ComboBox();
			this.label90 = new System.Windows.Forms.Label();
			this.label92 = new System.Windows.Forms.Label();
			this.label88 = new System.Windows.Forms.Label();
			this.aInvoicePrintTopMargin = new memdb.controls.numberinput();
			this.aInvoicePrintHeaderLeftMargin = new memdb.controls.numberinput();
			this.label89 = new System.Windows.Forms.Label();
			this.aInvoicePrintBottomMargin = new memdb.controls.numberinput();
			this.label87 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label85 = new System.Windows.Forms.Label();
			this.label83 = new System.Windows.Forms.Label();
			this.aContractPrintHideLogo = new System.Windows.Forms.CheckBox();
			this.label86 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.aContractPrintBottomMargin = new memdb.controls.numberinput();
			this.aContractPrintTopMargin = new memdb.controls.numberinput();
			this.aContractFormat = new System.Windows.Forms.ComboBox();
			this.aAutoNoFormat = new System.Windows.Forms.TextBox();
			this.label75 = new System.Windows.Forms.Label();
			this.aCompanyPrefix = new System.Windows.Forms.TextBox();
			this.label77 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.aUseRentStartDay = new System.Windows.Forms.CheckBox();
			this.aRentStartDay = new memdb.controls.numberinput();
			this.label72 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.aReceiptFormat = new System.Windows.Forms.ComboBox();
			this.aInvoiceDNMonths = new memdb.controls.numberinput();
			this.label67 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.aImageBrowse = new memdb.controls.button();
			this.aImagePath = new System.Windows.Forms.TextBox();
			this.aYearAfter = new memdb.controls.numberinput();
			this.aYearBefore = new memdb.controls.numberinput();
			this.label14 = new System.Windows.Forms.Label();
			this.aChangeNextNumber = new System.Windows.Forms.CheckBox();
			this.aChangeNextNumberGroup = new System.Windows.Forms.GroupBox();
			this.aFormatNextNumber = new System.Windows.Forms.Button();
			this.aCustomerNextNumber = new NextNumberControl();
			this.aContractNextNumber = new NextNumberControl();
			this.aNextNumber3 = new NextNumberControl();
			this.aNextNumber2 = new NextNumberControl();
			this.aNextNumber1 = new NextNumberControl();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.aMainTab = new System.Windows.Forms.TabControl();
			this.aOptionsTabPage = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.aCustomCompanyHeaderAlign = new System.Windows.Forms.ComboBox();
			this.aCustomCompanyHeaderText = new System.Windows.Forms.TextBox();
			this.aCustomCompanyHeader = new System.Windows.Forms.CheckBox();
			this.aShowCompanyHeader = new System.Windows.Forms.CheckBox();
			this.label112 = new System.Windows.Forms.Label();
			this.label111 = new System.Windows.Forms.Label();
			this.label110 = new System.Windows.Forms.Label();
			this.aInvoiceUseCompanyTel = new System.Windows.Forms.ComboBox();
			this.aInvoiceUseCompanyAddress = new System.Windows.Forms.ComboBox();
			this.aInvoiceUseCompanyName = new System.Windows.Forms.ComboBox();
			this.aInvoiceShowPaymentMethod = new System.Windows.Forms.CheckBox();
			this.aInvoiceShowPaymentMethodFormat = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.aShowInvoiceNoCard = new System.Windows.Forms.CheckBox();
			this.aInvoiceCaptionCenter = new System.Windows.Forms.CheckBox();
			this.aUseOwnerPaymentInfo = new System.Windows.Forms.CheckBox();
			this.aShowInvoiceNoDeposit = new System.Windows.Forms.CheckBox();
			this.aInvoiceShowFloorName = new System.Windows.Forms.CheckBox();
			this.aInvoiceShowRemark = new System.Windows.Forms.CheckBox();
			this.aInvoiceGroupRent = new System.Windows.Forms.CheckBox();
			this.aPrintDepositCard = new System.Windows.Forms.CheckBox();
			this.aShowInvoiceRemark = new System.Windows.Forms.CheckBox();
			this.aShowInvoiceSign = new System.Windows.Forms.CheckBox();
			this.aPrintDateFormat = new System.Windows.Forms.ComboBox();
			this.aPrintDateFormatEnabled = new System.Windows.Forms.CheckBox();
			this.label103 = new System.Windows.Forms.Label();
			this.label102 = new System.Windows.Forms.Label();
			this.aInvoiceCustomItemEnabled = new System.Windows.Forms.CheckBox();
			this.aInvoiceCustomItemGroup = new System.Windows.Forms.GroupBox();
			this.aInvoiceCustomItemLegend = new System.Windows.Forms.Label();
			this.label96 = new System.Windows.Forms.Label();
			this.label95 = new System.Windows.Forms.Label();
			this.label98 = new System.Windows.Forms.Label();
			this.label97 = new System.Windows.Forms.Label();
			this.label94 = new System.Windows.Forms.Label();
			this.aInvoiceCustomItemCard = new System.Windows.Forms.TextBox();
			this.aInvoiceCustomItemDeposit = new System.Windows.Forms.TextBox();
			this.aInvoiceCustomItemCardUnit = new System.Windows.Forms.TextBox();
			this.aInvoiceCustomItemDepositUnit = new System.Windows.Forms.TextBox();
			this.aInvoiceCustomItemRentUnit = new System.Windows.Forms.TextBox();
			this.aInvoiceCustomItemRent = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.aReceiptShowContract = new System.Windows.Forms.CheckBox();
			this.aUseContractCustomCode = new System.Windows.Forms.CheckBox();
			this.aPrintReceptShowOpening = new System.Windows.Forms.CheckBox();
			this.aUsePromotePrice = new System.Windows.Forms.CheckBox();
			this.aUseCustomerAutoCode = new System.Windows.Forms.CheckBox();
			this.aExtraInfo = new System.Windows.Forms.CheckBox();
			this.aNoRentExpense = new System.Windows.Forms.CheckBox();
			this.aNoDepositExpense = new System.Windows.Forms.CheckBox();
			this.aPaymentTypeMonthlyOnly = new System.Windows.Forms.CheckBox();
			this.aNoCardExpense = new System.Windows.Forms.CheckBox();
			this.aUseFirstDay = new System.Windows.Forms.CheckBox();
			this.aUseOwnerSign = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.aUseSmallFont = new System.Windows.Forms.CheckBox();
			this.label80 = new System.Windows.Forms.Label();
			this.aInvoicePrintType = new System.Windows.Forms.ComboBox();
			this.aFloorPlanTabPage = new System.Windows.Forms.TabPage();
			this.aFloorplanShowSize = new System.Windows.Forms.CheckBox();
			this.aCellSeparatorPrint = new System.Windows.Forms.ComboBox();
			this.aCellSeparator = new System.Windows.Forms.TextBox();
			this.label101 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.aReserveBackColor = new DevExpress.XtraEditors.ColorPickEdit();
			this.label64 = new System.Windows.Forms.Label();
			this.aReserveForeColor = new DevExpress.XtraEditors.ColorPickEdit();
			this.label65 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.aYearlyAccountDeposit = new System.Windows.Forms.ComboBox();
			this.label54 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.aDailyAccountDeposit = new System.Windows.Forms.ComboBox();
			this.aMonthlyAccountDeposit = new System.Windows.Forms.ComboBox();
			this.label46 = new System.Windows.Forms.Label();
			this.aYearlyAccount = new System.Windows.Forms.ComboBox();
			this.aColorMainHeaderBack = new DevExpress.XtraEditors.ColorPickEdit();
			this.label43 = new System.Windows.Forms.Label();
			this.aColorMainHeaderFore = new DevExpress.XtraEditors.ColorPickEdit();
			this.aColorPaidRent = new DevExpress.XtraEditors.ColorPickEdit();
			this.aColorRent = new DevExpress.XtraEditors.ColorPickEdit();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.aDailyAccount = new System.Windows.Forms.ComboBox();
			this.aMonthlyAccount = new System.Windows.Forms.ComboBox();
			this.aContractReportTabPage = new System.Windows.Forms.TabPage();
			this.label113 = new System.Windows.Forms.Label();
			this.label114 = new System.Windows.Forms.Label();
			this.label115 = new System.Windows.Forms.Label();
			this.label116 = new System.Windows.Forms.Label();
			this.aFooterSignLine4 = new System.Windows.Forms.TextBox();
			this.aFooterSignLine3 = new System.Windows.Forms.TextBox();
			this.aFooterSignLine1 = new System.Windows.Forms.TextBox();
			this.aFooterSignLine2 = new System.Windows.Forms.TextBox();
			this.aPrintContractCustomEnabled = new System.Windows.Forms.CheckBox();
			this.label107 = new System.Windows.Forms.Label();
			this.label109 = new System.Windows.Forms.Label();
			this.label108 = new System.Windows.Forms.Label();
			this.label106 = new System.Windows.Forms.Label();
			this.label105 = new System.Windows.Forms.Label();
			this.label104 = new System.Windows.Forms.Label();
			this.aPrintContractCustomAgree = new System.Windows.Forms.TextBox();
			this.aPrintContractCustomPersonName = new System.Windows.Forms.TextBox();
			this.aPrintContractCustomPersonInfo = new System.Windows.Forms.TextBox();
			this.aPrintContractCustomPersonNo = new System.Windows.Forms.TextBox();
			this.aPrintContractCustomHeader2 = new System.Windows.Forms.TextBox();
			this.aPrintContractCustomHeader1 = new System.Windows.Forms.TextBox();
			this.aContractFileSize = new memdb.controls.numberinput();
			this.aContractFileFilter = new System.Windows.Forms.TextBox();
			this.label100 = new System.Windows.Forms.Label();
			this.label99 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.aContractSign2 = new System.Windows.Forms.TextBox();
			this.aContractSign1 = new System.Windows.Forms.TextBox();
			this.label79 = new System.Windows.Forms.Label();
			this.label68 = new System.Windows.Forms.Label();
			this.aContractTab = new System.Windows.Forms.TabControl();
			this.aContractExpTabPage1 = new System.Windows.Forms.TabPage();
			this.aContractExp1 = new System.Windows.Forms.TextBox();
			this.aContractExpTabPage2 = new System.Windows.Forms.TabPage();
			this.aContractExp2 = new System.Windows.Forms.TextBox();
			this.aContractDepTabPage1 = new System.Windows.Forms.TabPage();
			this.aContractDep1 = new System.Windows.Forms.TextBox();
			this.aContractDepTabPage2 = new System.Windows.Forms.TabPage();
			this.aContractDep2 = new System.Windows.Forms.TextBox();
			this.aContractAgreeTabPage1 = new System.Windows.Forms.TabPage();
			this.aContractAgree1 = new System.Windows.Forms.TextBox();
			this.aContractAgreeTabPage2 = new System.Windows.Forms.TabPage();
			this.aContractAgree2 = new System.Windows.Forms.TextBox();
			this.aPrintingRemarkTab = new System.Windows.Forms.TabControl();
			this.aPrintingRemarkContractTab = new System.Windows.Forms.TabPage();
			this.aContractRemark = new System.Windows.Forms.TextBox();
			this.aPrintingRemarkInvoiceTab = new System.Windows.Forms.TabPage();
			this.aInvoiceRemark = new System.Windows.Forms.TextBox();
			this.aPrintingFooterInvoiceTab = new System.Windows.Forms.TabPage();
			this.aInvoiceFooter = new System.Windows.Forms.TextBox();
			this.aPrintingRemarkDepositTab = new System.Windows.Forms.TabPage();
			this.aDepositRemark = new System.Windows.Forms.TextBox();
			this.aContractFooterNoteTab = new System.Windows.Forms.TabPage();
			this.aContractFooterNote3 = new System.Windows.Forms.TextBox();
			this.aContractFooterNote2 = new System.Windows.Forms.TextBox();
			this.aContractFooterNote = new System.Windows.Forms.TextBox();
			this.aReceptCompanyNameTabPage = new System.Windows.Forms.TabPage();
			this.aReceptCompanyName = new System.Windows.Forms.TextBox();
			this.aPrintingRemarkInvoiceTotalTab = new System.Windows.Forms.TabPage();
			this.aInvoiceTotalRemark = new System.Windows.Forms.TextBox();
			this.aContractRightFooter = new System.Windows.Forms.TextBox();
			this.aContractLeftFooter = new System.Windows.Forms.TextBox();
			this.label57 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.aContractBank2 = new System.Windows.Forms.TextBox();
			this.aContractBank1 = new System.Windows.Forms.TextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.aContractAccount2 = new System.Windows.Forms.TextBox();
			this.aContractAccount1 = new System.Windows.Forms.TextBox();
			this.label52 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.aContractPayable2 = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.aContractPayable1 = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.aPrintBankInfoTabPage = new System.Windows.Forms.TabPage();
			this.aBankInfoInvoiceCaption = new System.Windows.Forms.TextBox();
			this.aBankInfoContractCaption = new System.Windows.Forms.TextBox();
			this.aBankInfoInvoiceVisible = new System.Windows.Forms.CheckBox();
			this.aBankInfoContactVisible = new System.Windows.Forms.CheckBox();
			this.aBankInfoInvoice3 = new System.Windows.Forms.TextBox();
			this.aBankInfoContract3 = new System.Windows.Forms.TextBox();
			this.aBankInfoInvoice2 = new System.Windows.Forms.TextBox();
			this.aBankInfoContract2 = new System.Windows.Forms.TextBox();
			this.aBankInfoInvoice1 = new System.Windows.Forms.TextBox();
			this.aBankInfoContract1 = new System.Windows.Forms.TextBox();
			this.aLinkTabPage = new System.Windows.Forms.TabPage();
			this.aSMSNotice = new System.Windows.Forms.TextBox();
			this.label63 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.aSMSReceipt = new System.Windows.Forms.TextBox();
			this.label61 = new System.Windows.Forms.Label();
			this.aSMSLink = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.aWebClientLink = new System.Windows.Forms.TextBox();
			this.label58 = new System.Windows.Forms.Label();
			this.aProportionRentTabPage = new System.Windows.Forms.TabPage();
			this.aProportionRentDecimalCarry = new memdb.controls.numberinput();
			this.label119 = new System.Windows.Forms.Label();
			this.aProportionRentSample = new System.Windows.Forms.Label();
			this.label118 = new System.Windows.Forms.Label();
			this.aProportionRentDecimal = new memdb.controls.numberinput();
			this.label117 = new System.Windows.Forms.Label();
			this.aShowProportionRent = new System.Windows.Forms.CheckBox();
			this.aCommandPanel.SuspendLayout();
			this.aReportSumTabPage.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.aSumFlatMortgageTabPage.SuspendLayout();
			this.aSumFlatTabPage.SuspendLayout();
			this.aSumCarTabPage.SuspendLayout();
			this.aCompanyTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aLogo.Properties)).BeginInit();
			this.aChartOfAccountTabPage.SuspendLayout();
			this.aCOAGroup.SuspendLayout();
			this.aAccountTab.SuspendLayout();
			this.aCOAExpenseTabPage.SuspendLayout();
			this.aCOAOthersTabPage.SuspendLayout();
			this.aAccountTabPage.SuspendLayout();
			this.aDesignTabPage.SuspendLayout();
			this.aPrintTabPage.SuspendLayout();
			this.aFooterTab.SuspendLayout();
			this.aReceiptTabPage.SuspendLayout();
			this.aDebitNoteFooterTabPage.SuspendLayout();
			this.aDebitNoteDetailsTabPage.SuspendLayout();
			this.aListingsTabPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.aGeneralTabPage.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.aChangeNextNumberGroup.SuspendLayout();
			this.aMainTab.SuspendLayout();
			this.aOptionsTabPage.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.aInvoiceCustomItemGroup.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.aFloorPlanTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aReserveBackColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aReserveForeColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorMainHeaderBack.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorMainHeaderFore.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorPaidRent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorRent.Properties)).BeginInit();
			this.aContractReportTabPage.SuspendLayout();
			this.aContractTab.SuspendLayout();
			this.aContractExpTabPage1.SuspendLayout();
			this.aContractExpTabPage2.SuspendLayout();
			this.aContractDepTabPage1.SuspendLayout();
			this.aContractDepTabPage2.SuspendLayout();
			this.aContractAgreeTabPage1.SuspendLayout();
			this.aContractAgreeTabPage2.SuspendLayout();
			this.aPrintingRemarkTab.SuspendLayout();
			this.aPrintingRemarkContractTab.SuspendLayout();
			this.aPrintingRemarkInvoiceTab.SuspendLayout();
			this.aPrintingFooterInvoiceTab.SuspendLayout();
			this.aPrintingRemarkDepositTab.SuspendLayout();
			this.aContractFooterNoteTab.SuspendLayout();
			this.aReceptCompanyNameTabPage.SuspendLayout();
			this.aPrintingRemarkInvoiceTotalTab.SuspendLayout();
			this.aPrintBankInfoTabPage.SuspendLayout();
			this.aLinkTabPage.SuspendLayout();
			this.aProportionRentTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// aCommandPanel
			// 
			this.aCommandPanel.Controls.Add(this.aClose);
			this.aCommandPanel.Controls.Add(this.aCancel);
			this.aCommandPanel.Controls.Add(this.aOk);
			this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.aCommandPanel.Location = new System.Drawing.Point(5, 818);
			this.aCommandPanel.Name = "aCommandPanel";
			this.aCommandPanel.Size = new System.Drawing.Size(919, 60);
			this.aCommandPanel.TabIndex = 1;
			// 
			// aClose
			// 
			this.aClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aClose.BackgroundImage")));
			this.aClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aClose.Caption = "關閉 ESC";
			this.aClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.aClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aClose.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aClose.ImageIndex = 1;
			this.aClose.ImageList = this.imageList1;
			this.aClose.Key = null;
			this.aClose.Location = new System.Drawing.Point(379, 9);
			this.aClose.Name = "aClose";
			this.aClose.ShortcutKey = System.Windows.Forms.Keys.None;
			this.aClose.Size = new System.Drawing.Size(125, 42);
			this.aClose.TabIndex = 2;
			this.aClose.Text = "關閉 ESC";
			this.aClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.aClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aClose.UseVisualStyleBackColor = false;
			this.aClose.Visible = false;
			this.aClose.WidthCount = 1;
			this.aClose.Click += new System.EventHandler(this.aClose_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			this.imageList1.Images.SetKeyName(0, "ok");
			this.imageList1.Images.SetKeyName(1, "cancel");
			// 
			// aCancel
			// 
			this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
			this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aCancel.Caption = "取消 ESC";
			this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aCancel.ImageIndex = 1;
			this.aCancel.ImageList = this.imageList1;
			this.aCancel.Key = null;
			this.aCancel.Location = new System.Drawing.Point(503, 9);
			this.aCancel.Name = "aCancel";
			this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
			this.aCancel.Size = new System.Drawing.Size(125, 42);
			this.aCancel.TabIndex = 1;
			this.aCancel.Text = "取消 ESC";
			this.aCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aCancel.UseVisualStyleBackColor = false;
			this.aCancel.WidthCount = 1;
			this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
			// 
			// aOk
			// 
			this.aOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aOk.BackgroundImage")));
			this.aOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aOk.Caption = "儲存";
			this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aOk.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aOk.ImageIndex = 0;
			this.aOk.ImageList = this.imageList1;
			this.aOk.Key = null;
			this.aOk.Location = new System.Drawing.Point(265, 9);
			this.aOk.Name = "aOk";
			this.aOk.ShortcutKey = System.Windows.Forms.Keys.F4;
			this.aOk.Size = new System.Drawing.Size(125, 42);
			this.aOk.TabIndex = 0;
			this.aOk.Text = "儲存 F4";
			this.aOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.aOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aOk.UseVisualStyleBackColor = false;
			this.aOk.WidthCount = 1;
			this.aOk.Click += new System.EventHandler(this.aOk_Click);
			// 
			// aReportSumTabPage
			// 
			this.aReportSumTabPage.Controls.Add(this.label39);
			this.aReportSumTabPage.Controls.Add(this.label38);
			this.aReportSumTabPage.Controls.Add(this.aCOAReportSumMaintenance);
			this.aReportSumTabPage.Controls.Add(this.label36);
			this.aReportSumTabPage.Controls.Add(this.aCOAReportSumOthers);
			this.aReportSumTabPage.Controls.Add(this.label37);
			this.aReportSumTabPage.Controls.Add(this.label35);
			this.aReportSumTabPage.Controls.Add(this.tabControl1);
			this.aReportSumTabPage.Location = new System.Drawing.Point(4, 29);
			this.aReportSumTabPage.Name = "aReportSumTabPage";
			this.aReportSumTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aReportSumTabPage.Size = new System.Drawing.Size(911, 780);
			this.aReportSumTabPage.TabIndex = 7;
			this.aReportSumTabPage.Text = "物業及車全表";
			this.aReportSumTabPage.UseVisualStyleBackColor = true;
			// 
			// label39
			// 
			this.label39.Font = new System.Drawing.Font("Microsoft JhengHei UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.label39.Location = new System.Drawing.Point(359, 192);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(288, 134);
			this.label39.TabIndex = 24;
			this.label39.Text = "事件檔位格式:\r\n- {位置},{事件備註},{事件備註}\r\n- {位置},@{會計支出項目},@{會計支出項目}" +
				"\r\n- {位置},#{費用項目},#{費用項目}\r\n- {位置},!{費用項目}|{其他標題},!{費用項目}\r\n\r\ne.g.\r\n5,交租" +
				"日,商業登記證日,核數日\r\n14,@管理費,@差餉,@地租";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(23, 252);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(77, 20);
			this.label38.TabIndex = 23;
			this.label38.Text = "維修支出:";
			// 
			// aCOAReportSumMaintenance
			// 
			this.aCOAReportSumMaintenance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAReportSumMaintenance.DropDownWidth = 320;
			this.aCOAReportSumMaintenance.FormattingEnabled = true;
			this.aCOAReportSumMaintenance.Location = new System.Drawing.Point(116, 249);
			this.aCOAReportSumMaintenance.Name = "aCOAReportSumMaintenance";
			this.aCOAReportSumMaintenance.Size = new System.Drawing.Size(204, 28);
			this.aCOAReportSumMaintenance.TabIndex = 2;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(23, 218);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(77, 20);
			this.label36.TabIndex = 21;
			this.label36.Text = "什項支出:";
			// 
			// aCOAReportSumOthers
			// 
			this.aCOAReportSumOthers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAReportSumOthers.DropDownWidth = 320;
			this.aCOAReportSumOthers.FormattingEnabled = true;
			this.aCOAReportSumOthers.Location = new System.Drawing.Point(116, 215);
			this.aCOAReportSumOthers.Name = "aCOAReportSumOthers";
			this.aCOAReportSumOthers.Size = new System.Drawing.Size(204, 28);
			this.aCOAReportSumOthers.TabIndex = 1;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(112, 192);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(73, 20);
			this.label37.TabIndex = 20;
			this.label37.Text = "會計科目";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(18, 15);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(89, 20);
			this.label35.TabIndex = 14;
			this.label35.Text = "事件檔位︰";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.aSumFlatMortgageTabPage);
			this.tabControl1.Controls.Add(this.aSumFlatTabPage);
			this.tabControl1.Controls.Add(this.aSumCarTabPage);
			this.tabControl1.Location = new System.Drawing.Point(17, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(630, 139);
			this.tabControl1.TabIndex = 0;
			// 
			// aSumFlatMortgageTabPage
			// 
			this.aSumFlatMortgageTabPage.Controls.Add(this.aReportSumFlatMortgage);
			this.aSumFlatMortgageTabPage.Location = new System.Drawing.Point(4, 29);
			this.aSumFlatMortgageTabPage.Name = "aSumFlatMortgageTabPage";
			this.aSumFlatMortgageTabPage.Padding = new System.Windows.Forms.Padding(5);
			this.aSumFlatMortgageTabPage.Size = new System.Drawing.Size(622, 106);
			this.aSumFlatMortgageTabPage.TabIndex = 1;
			this.aSumFlatMortgageTabPage.Text = "有按揭格式";
			this.aSumFlatMortgageTabPage.UseVisualStyleBackColor = true;
			// 
			// aReportSumFlatMortgage
			// 
			this.aReportSumFlatMortgage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aReportSumFlatMortgage.Location = new System.Drawing.Point(5, 5);
			this.aReportSumFlatMortgage.Multiline = true;
			this.aReportSumFlatMortgage.Name = "aReportSumFlatMortgage";
			this.aReportSumFlatMortgage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aReportSumFlatMortgage.Size = new System.Drawing.Size(612, 96);
			this.aReportSumFlatMortgage.TabIndex = 12;
			this.aReportSumFlatMortgage.WordWrap = false;
			// 
			// aSumFlatTabPage
			// 
			this.aSumFlatTabPage.Controls.Add(this.aReportSumFlat);
			this.aSumFlatTabPage.Location = new System.Drawing.Point(4, 29);
			this.aSumFlatTabPage.Name = "aSumFlatTabPage";
			this.aSumFlatTabPage.Padding = new System.Windows.Forms.Padding(5);
			this.aSumFlatTabPage.Size = new System.Drawing.Size(622, 106);
			this.aSumFlatTabPage.TabIndex = 0;
			this.aSumFlatTabPage.Text = "冇按揭格式";
			this.aSumFlatTabPage.UseVisualStyleBackColor = true;
			// 
			// aReportSumFlat
			// 
			this.aReportSumFlat.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aReportSumFlat.Location = new System.Drawing.Point(5, 5);
			this.aReportSumFlat.Multiline = true;
			this.aReportSumFlat.Name = "aReportSumFlat";
			this.aReportSumFlat.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aReportSumFlat.Size = new System.Drawing.Size(612, 96);
			this.aReportSumFlat.TabIndex = 10;
			this.aReportSumFlat.WordWrap = false;
			// 
			// aSumCarTabPage
			// 
			this.aSumCarTabPage.Controls.Add(this.aReportSumCar);
			this.aSumCarTabPage.Location = new System.Drawing.Point(4, 29);
			this.aSumCarTabPage.Name = "aSumCarTabPage";
			this.aSumCarTabPage.Padding = new System.Windows.Forms.Padding(5);
			this.aSumCarTabPage.Size = new System.Drawing.Size(622, 106);
			this.aSumCarTabPage.TabIndex = 2;
			this.aSumCarTabPage.Text = "中港車牌格式";
			this.aSumCarTabPage.UseVisualStyleBackColor = true;
			// 
			// aReportSumCar
			// 
			this.aReportSumCar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aReportSumCar.Location = new System.Drawing.Point(5, 5);
			this.aReportSumCar.Multiline = true;
			this.aReportSumCar.Name = "aReportSumCar";
			this.aReportSumCar.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aReportSumCar.Size = new System.Drawing.Size(612, 96);
			this.aReportSumCar.TabIndex = 13;
			this.aReportSumCar.WordWrap = false;
			// 
			// aCompanyTabPage
			// 
			this.aCompanyTabPage.Controls.Add(this.label70);
			this.aCompanyTabPage.Controls.Add(this.aLogo);
			this.aCompanyTabPage.Controls.Add(this.aCompanyEmail);
			this.aCompanyTabPage.Controls.Add(this.aCompanyFax);
			this.aCompanyTabPage.Controls.Add(this.aCompanyAddress);
			this.aCompanyTabPage.Controls.Add(this.aCompanyTel);
			this.aCompanyTabPage.Controls.Add(this.aCompanyName);
			this.aCompanyTabPage.Controls.Add(this.label34);
			this.aCompanyTabPage.Controls.Add(this.label33);
			this.aCompanyTabPage.Controls.Add(this.label32);
			this.aCompanyTabPage.Controls.Add(this.label31);
			this.aCompanyTabPage.Controls.Add(this.label30);
			this.aCompanyTabPage.Location = new System.Drawing.Point(4, 29);
			this.aCompanyTabPage.Name = "aCompanyTabPage";
			this.aCompanyTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aCompanyTabPage.Size = new System.Drawing.Size(911, 780);
			this.aCompanyTabPage.TabIndex = 6;
			this.aCompanyTabPage.Text = "公司資料";
			this.aCompanyTabPage.UseVisualStyleBackColor = true;
			// 
			// label70
			// 
			this.label70.AutoSize = true;
			this.label70.Location = new System.Drawing.Point(606, 17);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(91, 20);
			this.label70.TabIndex = 15;
			this.label70.Text = "公司 LOGO";
			// 
			// aLogo
			// 
			this.aLogo.Location = new System.Drawing.Point(610, 42);
			this.aLogo.Name = "aLogo";
			this.aLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
			this.aLogo.Size = new System.Drawing.Size(182, 138);
			this.aLogo.TabIndex = 14;
			// 
			// aCompanyEmail
			// 
			this.aCompanyEmail.Location = new System.Drawing.Point(112, 85);
			this.aCompanyEmail.Name = "aCompanyEmail";
			this.aCompanyEmail.Size = new System.Drawing.Size(194, 28);
			this.aCompanyEmail.TabIndex = 12;
			// 
			// aCompanyFax
			// 
			this.aCompanyFax.Location = new System.Drawing.Point(395, 51);
			this.aCompanyFax.Name = "aCompanyFax";
			this.aCompanyFax.Size = new System.Drawing.Size(194, 28);
			this.aCompanyFax.TabIndex = 10;
			// 
			// aCompanyAddress
			// 
			this.aCompanyAddress.Location = new System.Drawing.Point(112, 119);
			this.aCompanyAddress.Multiline = true;
			this.aCompanyAddress.Name = "aCompanyAddress";
			this.aCompanyAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aCompanyAddress.Size = new System.Drawing.Size(477, 192);
			this.aCompanyAddress.TabIndex = 8;
			// 
			// aCompanyTel
			// 
			this.aCompanyTel.Location = new System.Drawing.Point(112, 51);
			this.aCompanyTel.Name = "aCompanyTel";
			this.aCompanyTel.Size = new System.Drawing.Size(194, 28);
			this.aCompanyTel.TabIndex = 6;
			// 
			// aCompanyName
			// 
			this.aCompanyName.Location = new System.Drawing.Point(112, 17);
			this.aCompanyName.Name = "aCompanyName";
			this.aCompanyName.Size = new System.Drawing.Size(477, 28);
			this.aCompanyName.TabIndex = 4;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(13, 88);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(77, 20);
			this.label34.TabIndex = 13;
			this.label34.Text = "公司電郵:";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(312, 54);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(77, 20);
			this.label33.TabIndex = 11;
			this.label33.Text = "公司傳真:";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(13, 119);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(73, 20);
			this.label32.TabIndex = 9;
			this.label32.Text = "公司地址";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(13, 54);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(77, 20);
			this.label31.TabIndex = 7;
			this.label31.Text = "公司電話:";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(13, 20);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(77, 20);
			this.label30.TabIndex = 5;
			this.label30.Text = "公司名稱:";
			// 
			// aChartOfAccountTabPage
			// 
			this.aChartOfAccountTabPage.Controls.Add(this.aChangeCOA);
			this.aChartOfAccountTabPage.Controls.Add(this.aCOAGroup);
			this.aChartOfAccountTabPage.Location = new System.Drawing.Point(4, 29);
			this.aChartOfAccountTabPage.Name = "aChartOfAccountTabPage";
			this.aChartOfAccountTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aChartOfAccountTabPage.Size = new System.Drawing.Size(911, 780);
			this.aChartOfAccountTabPage.TabIndex = 5;
			this.aChartOfAccountTabPage.Text = "會計設定";
			this.aChartOfAccountTabPage.UseVisualStyleBackColor = true;
			// 
			// aChangeCOA
			// 
			this.aChangeCOA.AutoSize = true;
			this.aChangeCOA.BackColor = System.Drawing.SystemColors.Window;
			this.aChangeCOA.Location = new System.Drawing.Point(23, 5);
			this.aChangeCOA.Name = "aChangeCOA";
			this.aChangeCOA.Size = new System.Drawing.Size(124, 24);
			this.aChangeCOA.TabIndex = 0;
			this.aChangeCOA.Text = "更改會計資料";
			this.aChangeCOA.UseVisualStyleBackColor = false;
			this.aChangeCOA.CheckedChanged += new System.EventHandler(this.aChangeCOA_CheckedChanged);
			// 
			// aCOAGroup
			// 
			this.aCOAGroup.Controls.Add(this.aAccountTab);
			this.aCOAGroup.Controls.Add(this.aSystemInitDate);
			this.aCOAGroup.Controls.Add(this.label26);
			this.aCOAGroup.Location = new System.Drawing.Point(12, 6);
			this.aCOAGroup.Name = "aCOAGroup";
			this.aCOAGroup.Size = new System.Drawing.Size(651, 307);
			this.aCOAGroup.TabIndex = 1;
			this.aCOAGroup.TabStop = false;
			// 
			// aAccountTab
			// 
			this.aAccountTab.Controls.Add(this.aCOAExpenseTabPage);
			this.aAccountTab.Controls.Add(this.aCOAOthersTabPage);
			this.aAccountTab.Location = new System.Drawing.Point(11, 29);
			this.aAccountTab.Name = "aAccountTab";
			this.aAccountTab.SelectedIndex = 0;
			this.aAccountTab.Size = new System.Drawing.Size(634, 235);
			this.aAccountTab.TabIndex = 0;
			// 
			// aCOAExpenseTabPage
			// 
			this.aCOAExpenseTabPage.Controls.Add(this.label16);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOARate);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOAFee);
			this.aCOAExpenseTabPage.Controls.Add(this.label24);
			this.aCOAExpenseTabPage.Controls.Add(this.label19);
			this.aCOAExpenseTabPage.Controls.Add(this.label22);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOAInsurance);
			this.aCOAExpenseTabPage.Controls.Add(this.label23);
			this.aCOAExpenseTabPage.Controls.Add(this.label18);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOAElectric);
			this.aCOAExpenseTabPage.Controls.Add(this.label20);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOAWater);
			this.aCOAExpenseTabPage.Controls.Add(this.label17);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOALand);
			this.aCOAExpenseTabPage.Controls.Add(this.label21);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOAMortgage);
			this.aCOAExpenseTabPage.Controls.Add(this.label15);
			this.aCOAExpenseTabPage.Controls.Add(this.aCOAMortgageInterest);
			this.aCOAExpenseTabPage.Location = new System.Drawing.Point(4, 29);
			this.aCOAExpenseTabPage.Name = "aCOAExpenseTabPage";
			this.aCOAExpenseTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aCOAExpenseTabPage.Size = new System.Drawing.Size(626, 202);
			this.aCOAExpenseTabPage.TabIndex = 0;
			this.aCOAExpenseTabPage.Text = "物業支出科目";
			this.aCOAExpenseTabPage.UseVisualStyleBackColor = true;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(15, 41);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(45, 20);
			this.label16.TabIndex = 18;
			this.label16.Text = "按揭:";
			// 
			// aCOARate
			// 
			this.aCOARate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOARate.DropDownWidth = 320;
			this.aCOARate.FormattingEnabled = true;
			this.aCOARate.Location = new System.Drawing.Point(95, 107);
			this.aCOARate.Name = "aCOARate";
			this.aCOARate.Size = new System.Drawing.Size(204, 28);
			this.aCOARate.TabIndex = 2;
			this.aCOARate.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// aCOAFee
			// 
			this.aCOAFee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAFee.DropDownWidth = 320;
			this.aCOAFee.FormattingEnabled = true;
			this.aCOAFee.Location = new System.Drawing.Point(405, 37);
			this.aCOAFee.Name = "aCOAFee";
			this.aCOAFee.Size = new System.Drawing.Size(204, 28);
			this.aCOAFee.TabIndex = 4;
			this.aCOAFee.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(401, 14);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(73, 20);
			this.label24.TabIndex = 33;
			this.label24.Text = "會計科目";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(325, 76);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(45, 20);
			this.label19.TabIndex = 21;
			this.label19.Text = "保險:";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(325, 111);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(45, 20);
			this.label22.TabIndex = 31;
			this.label22.Text = "水費:";
			// 
			// aCOAInsurance
			// 
			this.aCOAInsurance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAInsurance.DropDownWidth = 320;
			this.aCOAInsurance.FormattingEnabled = true;
			this.aCOAInsurance.Location = new System.Drawing.Point(405, 72);
			this.aCOAInsurance.Name = "aCOAInsurance";
			this.aCOAInsurance.Size = new System.Drawing.Size(204, 28);
			this.aCOAInsurance.TabIndex = 5;
			this.aCOAInsurance.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(325, 146);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(45, 20);
			this.label23.TabIndex = 32;
			this.label23.Text = "電費:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(325, 41);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(61, 20);
			this.label18.TabIndex = 20;
			this.label18.Text = "管理費:";
			// 
			// aCOAElectric
			// 
			this.aCOAElectric.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAElectric.DropDownWidth = 320;
			this.aCOAElectric.FormattingEnabled = true;
			this.aCOAElectric.Location = new System.Drawing.Point(405, 142);
			this.aCOAElectric.Name = "aCOAElectric";
			this.aCOAElectric.Size = new System.Drawing.Size(204, 28);
			this.aCOAElectric.TabIndex = 7;
			this.aCOAElectric.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(15, 146);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(45, 20);
			this.label20.TabIndex = 25;
			this.label20.Text = "地租:";
			// 
			// aCOAWater
			// 
			this.aCOAWater.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAWater.DropDownWidth = 320;
			this.aCOAWater.FormattingEnabled = true;
			this.aCOAWater.Location = new System.Drawing.Point(405, 107);
			this.aCOAWater.Name = "aCOAWater";
			this.aCOAWater.Size = new System.Drawing.Size(204, 28);
			this.aCOAWater.TabIndex = 6;
			this.aCOAWater.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(15, 111);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(45, 20);
			this.label17.TabIndex = 19;
			this.label17.Text = "差餉:";
			// 
			// aCOALand
			// 
			this.aCOALand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOALand.DropDownWidth = 320;
			this.aCOALand.FormattingEnabled = true;
			this.aCOALand.Location = new System.Drawing.Point(95, 142);
			this.aCOALand.Name = "aCOALand";
			this.aCOALand.Size = new System.Drawing.Size(204, 28);
			this.aCOALand.TabIndex = 3;
			this.aCOALand.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(15, 76);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(77, 20);
			this.label21.TabIndex = 28;
			this.label21.Text = "按揭利息:";
			// 
			// aCOAMortgage
			// 
			this.aCOAMortgage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAMortgage.DropDownWidth = 320;
			this.aCOAMortgage.FormattingEnabled = true;
			this.aCOAMortgage.Location = new System.Drawing.Point(95, 37);
			this.aCOAMortgage.Name = "aCOAMortgage";
			this.aCOAMortgage.Size = new System.Drawing.Size(204, 28);
			this.aCOAMortgage.TabIndex = 0;
			this.aCOAMortgage.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(91, 14);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(73, 20);
			this.label15.TabIndex = 17;
			this.label15.Text = "會計科目";
			// 
			// aCOAMortgageInterest
			// 
			this.aCOAMortgageInterest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAMortgageInterest.DropDownWidth = 320;
			this.aCOAMortgageInterest.FormattingEnabled = true;
			this.aCOAMortgageInterest.Location = new System.Drawing.Point(95, 72);
			this.aCOAMortgageInterest.Name = "aCOAMortgageInterest";
			this.aCOAMortgageInterest.Size = new System.Drawing.Size(204, 28);
			this.aCOAMortgageInterest.TabIndex = 1;
			this.aCOAMortgageInterest.SelectedIndexChanged += new System.EventHandler(this.OnCheckCOA);
			// 
			// aCOAOthersTabPage
			// 
			this.aCOAOthersTabPage.Controls.Add(this.label28);
			this.aCOAOthersTabPage.Controls.Add(this.aCOARetainedProfitLoss);
			this.aCOAOthersTabPage.Controls.Add(this.label27);
			this.aCOAOthersTabPage.Controls.Add(this.aCOAProfitLoss);
			this.aCOAOthersTabPage.Controls.Add(this.label29);
			this.aCOAOthersTabPage.Location = new System.Drawing.Point(4, 29);
			this.aCOAOthersTabPage.Name = "aCOAOthersTabPage";
			this.aCOAOthersTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aCOAOthersTabPage.Size = new System.Drawing.Size(626, 202);
			this.aCOAOthersTabPage.TabIndex = 1;
			this.aCOAOthersTabPage.Text = "其他科目";
			this.aCOAOthersTabPage.UseVisualStyleBackColor = true;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(15, 75);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(77, 20);
			this.label28.TabIndex = 34;
			this.label28.Text = "保留盈虧:";
			// 
			// aCOARetainedProfitLoss
			// 
			this.aCOARetainedProfitLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOARetainedProfitLoss.DropDownWidth = 320;
			this.aCOARetainedProfitLoss.FormattingEnabled = true;
			this.aCOARetainedProfitLoss.Location = new System.Drawing.Point(95, 71);
			this.aCOARetainedProfitLoss.Name = "aCOARetainedProfitLoss";
			this.aCOARetainedProfitLoss.Size = new System.Drawing.Size(204, 28);
			this.aCOARetainedProfitLoss.TabIndex = 33;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(15, 41);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(77, 20);
			this.label27.TabIndex = 32;
			this.label27.Text = "本年盈虧:";
			// 
			// aCOAProfitLoss
			// 
			this.aCOAProfitLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCOAProfitLoss.DropDownWidth = 320;
			this.aCOAProfitLoss.FormattingEnabled = true;
			this.aCOAProfitLoss.Location = new System.Drawing.Point(95, 37);
			this.aCOAProfitLoss.Name = "aCOAProfitLoss";
			this.aCOAProfitLoss.Size = new System.Drawing.Size(204, 28);
			this.aCOAProfitLoss.TabIndex = 0;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(91, 14);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(73, 20);
			this.label29.TabIndex = 31;
			this.label29.Text = "會計科目";
			// 
			// aSystemInitDate
			// 
			this.aSystemInitDate.CustomFormat = "yyyy/MM/dd";
			this.aSystemInitDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.aSystemInitDate.Location = new System.Drawing.Point(487, 270);
			this.aSystemInitDate.Name = "aSystemInitDate";
			this.aSystemInitDate.Size = new System.Drawing.Size(158, 28);
			this.aSystemInitDate.TabIndex = 1;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(372, 274);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(109, 20);
			this.label26.TabIndex = 35;
			this.label26.Text = "系統初始日期:";
			// 
			// aAccountTabPage
			// 
			this.aAccountTabPage.Controls.Add(this.aGroupBalanceName);
			this.aAccountTabPage.Controls.Add(this.aGroupBalanceCode);
			this.aAccountTabPage.Controls.Add(this.aGroupName3);
			this.aAccountTabPage.Controls.Add(this.aGroupName2);
			this.aAccountTabPage.Controls.Add(this.aGroupName1);
			this.aAccountTabPage.Controls.Add(this.aGroupCode3);
			this.aAccountTabPage.Controls.Add(this.aGroupCode2);
			this.aAccountTabPage.Controls.Add(this.aGroupCode1);
			this.aAccountTabPage.Controls.Add(this.label13);
			this.aAccountTabPage.Controls.Add(this.aGroupCaption3);
			this.aAccountTabPage.Controls.Add(this.aGroupCaption2);
			this.aAccountTabPage.Controls.Add(this.label12);
			this.aAccountTabPage.Controls.Add(this.label10);
			this.aAccountTabPage.Controls.Add(this.aGroupCaption1);
			this.aAccountTabPage.Location = new System.Drawing.Point(4, 29);
			this.aAccountTabPage.Name = "aAccountTabPage";
			this.aAccountTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aAccountTabPage.Size = new System.Drawing.Size(911, 780);
			this.aAccountTabPage.TabIndex = 4;
			this.aAccountTabPage.Text = "會計設定";
			this.aAccountTabPage.UseVisualStyleBackColor = true;
			// 
			// aGroupBalanceName
			// 
			this.aGroupBalanceName.Location = new System.Drawing.Point(289, 153);
			this.aGroupBalanceName.Name = "aGroupBalanceName";
			this.aGroupBalanceName.Size = new System.Drawing.Size(305, 28);
			this.aGroupBalanceName.TabIndex = 7;
			// 
			// aGroupBalanceCode
			// 
			this.aGroupBalanceCode.Location = new System.Drawing.Point(132, 153);
			this.aGroupBalanceCode.Name = "aGroupBalanceCode";
			this.aGroupBalanceCode.Size = new System.Drawing.Size(151, 28);
			this.aGroupBalanceCode.TabIndex = 6;
			// 
			// aGroupName3
			// 
			this.aGroupName3.Location = new System.Drawing.Point(289, 118);
			this.aGroupName3.Name = "aGroupName3";
			this.aGroupName3.Size = new System.Drawing.Size(305, 28);
			this.aGroupName3.TabIndex = 5;
			// 
			// aGroupName2
			// 
			this.aGroupName2.Location = new System.Drawing.Point(289, 82);
			this.aGroupName2.Name = "aGroupName2";
			this.aGroupName2.Size = new System.Drawing.Size(305, 28);
			this.aGroupName2.TabIndex = 3;
			// 
			// aGroupName1
			// 
			this.aGroupName1.Location = new System.Drawing.Point(289, 47);
			this.aGroupName1.Name = "aGroupName1";
			this.aGroupName1.Size = new System.Drawing.Size(305, 28);
			this.aGroupName1.TabIndex = 1;
			// 
			// aGroupCode3
			// 
			this.aGroupCode3.Location = new System.Drawing.Point(132, 118);
			this.aGroupCode3.Name = "aGroupCode3";
			this.aGroupCode3.Size = new System.Drawing.Size(151, 28);
			this.aGroupCode3.TabIndex = 4;
			// 
			// aGroupCode2
			// 
			this.aGroupCode2.Location = new System.Drawing.Point(132, 82);
			this.aGroupCode2.Name = "aGroupCode2";
			this.aGroupCode2.Size = new System.Drawing.Size(151, 28);
			this.aGroupCode2.TabIndex = 2;
			// 
			// aGroupCode1
			// 
			this.aGroupCode1.Location = new System.Drawing.Point(132, 47);
			this.aGroupCode1.Name = "aGroupCode1";
			this.aGroupCode1.Size = new System.Drawing.Size(151, 28);
			this.aGroupCode1.TabIndex = 0;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(17, 156);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(77, 20);
			this.label13.TabIndex = 8;
			this.label13.Text = "餘額項目:";
			// 
			// aGroupCaption3
			// 
			this.aGroupCaption3.AutoSize = true;
			this.aGroupCaption3.Location = new System.Drawing.Point(17, 121);
			this.aGroupCaption3.Name = "aGroupCaption3";
			this.aGroupCaption3.Size = new System.Drawing.Size(93, 20);
			this.aGroupCaption3.TabIndex = 5;
			this.aGroupCaption3.Text = "管理費項目:";
			// 
			// aGroupCaption2
			// 
			this.aGroupCaption2.AutoSize = true;
			this.aGroupCaption2.Location = new System.Drawing.Point(17, 85);
			this.aGroupCaption2.Name = "aGroupCaption2";
			this.aGroupCaption2.Size = new System.Drawing.Size(77, 20);
			this.aGroupCaption2.TabIndex = 5;
			this.aGroupCaption2.Text = "租金項目:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(285, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(73, 20);
			this.label12.TabIndex = 3;
			this.label12.Text = "會計名稱";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(128, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(73, 20);
			this.label10.TabIndex = 3;
			this.label10.Text = "會計編號";
			// 
			// aGroupCaption1
			// 
			this.aGroupCaption1.AutoSize = true;
			this.aGroupCaption1.Location = new System.Drawing.Point(17, 50);
			this.aGroupCaption1.Name = "aGroupCaption1";
			this.aGroupCaption1.Size = new System.Drawing.Size(77, 20);
			this.aGroupCaption1.TabIndex = 3;
			this.aGroupCaption1.Text = "押金項目:";
			// 
			// aDesignTabPage
			// 
			this.aDesignTabPage.Controls.Add(this.aBrowseReportDesigner);
			this.aDesignTabPage.Controls.Add(this.aReportDesigner);
			this.aDesignTabPage.Controls.Add(this.label9);
			this.aDesignTabPage.Location = new System.Drawing.Point(4, 29);
			this.aDesignTabPage.Name = "aDesignTabPage";
			this.aDesignTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aDesignTabPage.Size = new System.Drawing.Size(911, 780);
			this.aDesignTabPage.TabIndex = 3;
			this.aDesignTabPage.Text = "設計";
			this.aDesignTabPage.UseVisualStyleBackColor = true;
			// 
			// aBrowseReportDesigner
			// 
			this.aBrowseReportDesigner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aBrowseReportDesigner.BackgroundImage")));
			this.aBrowseReportDesigner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aBrowseReportDesigner.Caption = "瀏覽";
			this.aBrowseReportDesigner.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aBrowseReportDesigner.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aBrowseReportDesigner.Key = null;
			this.aBrowseReportDesigner.Location = new System.Drawing.Point(566, 18);
			this.aBrowseReportDesigner.Name = "aBrowseReportDesigner";
			this.aBrowseReportDesigner.ShortcutKey = System.Windows.Forms.Keys.None;
			this.aBrowseReportDesigner.Size = new System.Drawing.Size(72, 30);
			this.aBrowseReportDesigner.TabIndex = 46;
			this.aBrowseReportDesigner.TabStop = false;
			this.aBrowseReportDesigner.Text = "瀏覽";
			this.aBrowseReportDesigner.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.aBrowseReportDesigner.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aBrowseReportDesigner.UseVisualStyleBackColor = false;
			this.aBrowseReportDesigner.WidthCount = 1;
			this.aBrowseReportDesigner.Click += new System.EventHandler(this.aBrowseReportDesigner_Click);
			// 
			// aReportDesigner
			// 
			this.aReportDesigner.Location = new System.Drawing.Point(132, 21);
			this.aReportDesigner.Name = "aReportDesigner";
			this.aReportDesigner.Size = new System.Drawing.Size(428, 28);
			this.aReportDesigner.TabIndex = 2;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(17, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(109, 20);
			this.label9.TabIndex = 1;
			this.label9.Text = "報表設計程式:";
			// 
			// aPrintTabPage
			// 
			this.aPrintTabPage.Controls.Add(this.aFooterTab);
			this.aPrintTabPage.Controls.Add(this.aReportPrinter);
			this.aPrintTabPage.Controls.Add(this.label8);
			this.aPrintTabPage.Controls.Add(this.aGeneralPrinter);
			this.aPrintTabPage.Controls.Add(this.label4);
			this.aPrintTabPage.Location = new System.Drawing.Point(4, 29);
			this.aPrintTabPage.Name = "aPrintTabPage";
			this.aPrintTabPage.Size = new System.Drawing.Size(911, 780);
			this.aPrintTabPage.TabIndex = 1;
			this.aPrintTabPage.Text = "列印設定";
			this.aPrintTabPage.UseVisualStyleBackColor = true;
			// 
			// aFooterTab
			// 
			this.aFooterTab.Controls.Add(this.aReceiptTabPage);
			this.aFooterTab.Controls.Add(this.aDebitNoteFooterTabPage);
			this.aFooterTab.Controls.Add(this.aDebitNoteDetailsTabPage);
			this.aFooterTab.Location = new System.Drawing.Point(21, 98);
			this.aFooterTab.Name = "aFooterTab";
			this.aFooterTab.SelectedIndex = 0;
			this.aFooterTab.Size = new System.Drawing.Size(630, 217);
			this.aFooterTab.TabIndex = 12;
			this.aFooterTab.Visible = false;
			// 
			// aReceiptTabPage
			// 
			this.aReceiptTabPage.Controls.Add(this.aReceiptFooter);
			this.aReceiptTabPage.Location = new System.Drawing.Point(4, 29);
			this.aReceiptTabPage.Name = "aReceiptTabPage";
			this.aReceiptTabPage.Padding = new System.Windows.Forms.Padding(5);
			this.aReceiptTabPage.Size = new System.Drawing.Size(622, 184);
			this.aReceiptTabPage.TabIndex = 0;
			this.aReceiptTabPage.Text = "Receipt Footer";
			this.aReceiptTabPage.UseVisualStyleBackColor = true;
			// 
			// aReceiptFooter
			// 
			this.aReceiptFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aReceiptFooter.Location = new System.Drawing.Point(5, 5);
			this.aReceiptFooter.Multiline = true;
			this.aReceiptFooter.Name = "aReceiptFooter";
			this.aReceiptFooter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aReceiptFooter.Size = new System.Drawing.Size(612, 174);
			this.aReceiptFooter.TabIndex = 10;
			this.aReceiptFooter.WordWrap = false;
			// 
			// aDebitNoteFooterTabPage
			// 
			this.aDebitNoteFooterTabPage.Controls.Add(this.aDebitNoteFooter);
			this.aDebitNoteFooterTabPage.Location = new System.Drawing.Point(4, 29);
			this.aDebitNoteFooterTabPage.Name = "aDebitNoteFooterTabPage";
			this.aDebitNoteFooterTabPage.Padding = new System.Windows.Forms.Padding(5);
			this.aDebitNoteFooterTabPage.Size = new System.Drawing.Size(622, 184);
			this.aDebitNoteFooterTabPage.TabIndex = 1;
			this.aDebitNoteFooterTabPage.Text = "Debit Note Footer";
			this.aDebitNoteFooterTabPage.UseVisualStyleBackColor = true;
			// 
			// aDebitNoteFooter
			// 
			this.aDebitNoteFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aDebitNoteFooter.Location = new System.Drawing.Point(5, 5);
			this.aDebitNoteFooter.Multiline = true;
			this.aDebitNoteFooter.Name = "aDebitNoteFooter";
			this.aDebitNoteFooter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aDebitNoteFooter.Size = new System.Drawing.Size(612, 174);
			this.aDebitNoteFooter.TabIndex = 12;
			this.aDebitNoteFooter.WordWrap = false;
			// 
			// aDebitNoteDetailsTabPage
			// 
			this.aDebitNoteDetailsTabPage.Controls.Add(this.aDebitNoteDetails);
			this.aDebitNoteDetailsTabPage.Controls.Add(this.aDebitNoteDetailsLabel);
			this.aDebitNoteDetailsTabPage.Location = new System.Drawing.Point(4, 29);
			this.aDebitNoteDetailsTabPage.Name = "aDebitNoteDetailsTabPage";
			this.aDebitNoteDetailsTabPage.Padding = new System.Windows.Forms.Padding(5);
			this.aDebitNoteDetailsTabPage.Size = new System.Drawing.Size(622, 184);
			this.aDebitNoteDetailsTabPage.TabIndex = 2;
			this.aDebitNoteDetailsTabPage.Text = "Debit Note Details";
			this.aDebitNoteDetailsTabPage.UseVisualStyleBackColor = true;
			// 
			// aDebitNoteDetails
			// 
			this.aDebitNoteDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aDebitNoteDetails.Location = new System.Drawing.Point(5, 5);
			this.aDebitNoteDetails.Multiline = true;
			this.aDebitNoteDetails.Name = "aDebitNoteDetails";
			this.aDebitNoteDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aDebitNoteDetails.Size = new System.Drawing.Size(440, 174);
			this.aDebitNoteDetails.TabIndex = 13;
			this.aDebitNoteDetails.WordWrap = false;
			// 
			// aDebitNoteDetailsLabel
			// 
			this.aDebitNoteDetailsLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.aDebitNoteDetailsLabel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.aDebitNoteDetailsLabel.ForeColor = System.Drawing.Color.Red;
			this.aDebitNoteDetailsLabel.Location = new System.Drawing.Point(445, 5);
			this.aDebitNoteDetailsLabel.Name = "aDebitNoteDetailsLabel";
			this.aDebitNoteDetailsLabel.Padding = new System.Windows.Forms.Padding(5);
			this.aDebitNoteDetailsLabel.Size = new System.Drawing.Size(172, 174);
			this.aDebitNoteDetailsLabel.TabIndex = 14;
			this.aDebitNoteDetailsLabel.Text = "<b></b> : 粗體\r\n<i></i>: 斜字\r\n<s></s>: 刪除線\r\n\r\n可用以下業主資料︰\r\n{name}, {payable}, {tel}, " +
				"{fax}, {email}, {address}, {bank}";
			// 
			// aReportPrinter
			// 
			this.aReportPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aReportPrinter.FormattingEnabled = true;
			this.aReportPrinter.IntegralHeight = false;
			this.aReportPrinter.Location = new System.Drawing.Point(100, 55);
			this.aReportPrinter.MaxDropDownItems = 10;
			this.aReportPrinter.Name = "aReportPrinter";
			this.aReportPrinter.Size = new System.Drawing.Size(347, 28);
			this.aReportPrinter.TabIndex = 4;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(17, 58);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(77, 20);
			this.label8.TabIndex = 3;
			this.label8.Text = "報表列印:";
			// 
			// aGeneralPrinter
			// 
			this.aGeneralPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aGeneralPrinter.FormattingEnabled = true;
			this.aGeneralPrinter.IntegralHeight = false;
			this.aGeneralPrinter.Location = new System.Drawing.Point(100, 21);
			this.aGeneralPrinter.MaxDropDownItems = 10;
			this.aGeneralPrinter.Name = "aGeneralPrinter";
			this.aGeneralPrinter.Size = new System.Drawing.Size(347, 28);
			this.aGeneralPrinter.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 20);
			this.label4.TabIndex = 1;
			this.label4.Text = "一般列印:";
			// 
			// aListingsTabPage
			// 
			this.aListingsTabPage.Controls.Add(this.label25);
			this.aListingsTabPage.Controls.Add(this.label7);
			this.aListingsTabPage.Controls.Add(this.label11);
			this.aListingsTabPage.Controls.Add(this.groupBox1);
			this.aListingsTabPage.Controls.Add(this.aSource);
			this.aListingsTabPage.Controls.Add(this.aSalesType);
			this.aListingsTabPage.Controls.Add(this.aPayment);
			this.aListingsTabPage.Location = new System.Drawing.Point(4, 29);
			this.aListingsTabPage.Name = "aListingsTabPage";
			this.aListingsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aListingsTabPage.Size = new System.Drawing.Size(911, 780);
			this.aListingsTabPage.TabIndex = 2;
			this.aListingsTabPage.Text = "選擇設定";
			this.aListingsTabPage.UseVisualStyleBackColor = true;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(17, 74);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(77, 20);
			this.label25.TabIndex = 31;
			this.label25.Text = "租約來源:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 174);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(77, 20);
			this.label7.TabIndex = 29;
			this.label7.Text = "銷售類別:";
			this.label7.Visible = false;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(17, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(77, 20);
			this.label11.TabIndex = 27;
			this.label11.Text = "繳款方式:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.aPaymentPercent);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(467, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(196, 66);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "手續費";
			this.groupBox1.Visible = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(153, 30);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 20);
			this.label6.TabIndex = 29;
			this.label6.Text = "%";
			// 
			// aPaymentPercent
			// 
			this.aPaymentPercent.AllowDecimal = true;
			this.aPaymentPercent.AllowEmpty = false;
			this.aPaymentPercent.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aPaymentPercent.Location = new System.Drawing.Point(73, 27);
			this.aPaymentPercent.Name = "aPaymentPercent";
			this.aPaymentPercent.Size = new System.Drawing.Size(78, 28);
			this.aPaymentPercent.TabIndex = 1;
			this.aPaymentPercent.Text = "0";
			this.aPaymentPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 30);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 20);
			this.label5.TabIndex = 27;
			this.label5.Text = "費用:";
			// 
			// aSource
			// 
			this.aSource.Caption = "";
			this.aSource.CheckSql = "";
			this.aSource.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aSource.CheckSqlList")));
			this.aSource.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aSource.Location = new System.Drawing.Point(97, 67);
			this.aSource.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.aSource.Name = "aSource";
			this.aSource.SelectedValue = null;
			this.aSource.ShowAmount = false;
			this.aSource.Size = new System.Drawing.Size(343, 42);
			this.aSource.TabIndex = 30;
			this.aSource.Type = ListingType.Area;
			// 
			// aSalesType
			// 
			this.aSalesType.Caption = "";
			this.aSalesType.CheckSql = "";
			this.aSalesType.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aSalesType.CheckSqlList")));
			this.aSalesType.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aSalesType.Location = new System.Drawing.Point(97, 167);
			this.aSalesType.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.aSalesType.Name = "aSalesType";
			this.aSalesType.SelectedValue = null;
			this.aSalesType.ShowAmount = false;
			this.aSalesType.Size = new System.Drawing.Size(343, 42);
			this.aSalesType.TabIndex = 28;
			this.aSalesType.Type = ListingType.Area;
			this.aSalesType.Visible = false;
			// 
			// aPayment
			// 
			this.aPayment.Caption = "";
			this.aPayment.CheckSql = "";
			this.aPayment.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aPayment.CheckSqlList")));
			this.aPayment.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aPayment.Location = new System.Drawing.Point(97, 17);
			this.aPayment.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.aPayment.Name = "aPayment";
			this.aPayment.SelectedValue = null;
			this.aPayment.ShowAmount = true;
			this.aPayment.Size = new System.Drawing.Size(343, 42);
			this.aPayment.TabIndex = 0;
			this.aPayment.Type = ListingType.Area;
			this.aPayment.OnSelectedValueChange += new System.EventHandler(this.aPayment_OnSelectedValueChange);
			// 
			// aGeneralTabPage
			// 
			this.aGeneralTabPage.Controls.Add(this.aMonthSelection);
			this.aGeneralTabPage.Controls.Add(this.label120);
			this.aGeneralTabPage.Controls.Add(this.label121);
			this.aGeneralTabPage.Controls.Add(this.tabControl2);
			this.aGeneralTabPage.Controls.Add(this.groupBox6);
			this.aGeneralTabPage.Controls.Add(this.groupBox2);
			this.aGeneralTabPage.Controls.Add(this.aAutoNoFormat);
			this.aGeneralTabPage.Controls.Add(this.label75);
			this.aGeneralTabPage.Controls.Add(this.aCompanyPrefix);
			this.aGeneralTabPage.Controls.Add(this.label77);
			this.aGeneralTabPage.Controls.Add(this.label74);
			this.aGeneralTabPage.Controls.Add(this.label76);
			this.aGeneralTabPage.Controls.Add(this.label73);
			this.aGeneralTabPage.Controls.Add(this.aUseRentStartDay);
			this.aGeneralTabPage.Controls.Add(this.aRentStartDay);
			this.aGeneralTabPage.Controls.Add(this.label72);
			this.aGeneralTabPage.Controls.Add(this.label78);
			this.aGeneralTabPage.Controls.Add(this.aReceiptFormat);
			this.aGeneralTabPage.Controls.Add(this.aInvoiceDNMonths);
			this.aGeneralTabPage.Controls.Add(this.label67);
			this.aGeneralTabPage.Controls.Add(this.label66);
			this.aGeneralTabPage.Controls.Add(this.aImageBrowse);
			this.aGeneralTabPage.Controls.Add(this.aImagePath);
			this.aGeneralTabPage.Controls.Add(this.aYearAfter);
			this.aGeneralTabPage.Controls.Add(this.aYearBefore);
			this.aGeneralTabPage.Controls.Add(this.label14);
			this.aGeneralTabPage.Controls.Add(this.aChangeNextNumber);
			this.aGeneralTabPage.Controls.Add(this.aChangeNextNumberGroup);
			this.aGeneralTabPage.Controls.Add(this.label3);
			this.aGeneralTabPage.Controls.Add(this.label2);
			this.aGeneralTabPage.Controls.Add(this.label1);
			this.aGeneralTabPage.Location = new System.Drawing.Point(4, 29);
			this.aGeneralTabPage.Name = "aGeneralTabPage";
			this.aGeneralTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aGeneralTabPage.Size = new System.Drawing.Size(911, 780);
			this.aGeneralTabPage.TabIndex = 0;
			this.aGeneralTabPage.Text = "一般設定";
			this.aGeneralTabPage.UseVisualStyleBackColor = true;
			this.aGeneralTabPage.Click += new System.EventHandler(this.aGeneralTabPage_Click);
			// 
			// aMonthSelection
			// 
			this.aMonthSelection.Location = new System.Drawing.Point(158, 558);
			this.aMonthSelection.Name = "aMonthSelection";
			this.aMonthSelection.Size = new System.Drawing.Size(182, 28);
			this.aMonthSelection.TabIndex = 31;
			// 
			// label120
			// 
			this.label120.AutoSize = true;
			this.label120.Location = new System.Drawing.Point(17, 561);
			this.label120.Name = "label120";
			this.label120.Size = new System.Drawing.Size(109, 20);
			this.label120.TabIndex = 32;
			this.label120.Text = "結束日期設定:";
			// 
			// label121
			// 
			this.label121.AutoSize = true;
			this.label121.ForeColor = System.Drawing.Color.Red;
			this.label121.Location = new System.Drawing.Point(20, 589);
			this.label121.Name = "label121";
			this.label121.Size = new System.Drawing.Size(114, 40);
			this.label121.TabIndex = 30;
			this.label121.Text = "以月為單位:\r\n1,2,4,6,8,12,24";
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage1);
			this.tabControl2.Controls.Add(this.tabPage2);
			this.tabControl2.Controls.Add(this.tabPage3);
			this.tabControl2.Location = new System.Drawing.Point(358, 438);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(547, 206);
			this.tabControl2.TabIndex = 29;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.aExtraUnit);
			this.tabPage1.Location = new System.Drawing.Point(4, 29);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(539, 173);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "額外收費 Unit";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// aExtraUnit
			// 
			this.aExtraUnit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aExtraUnit.Location = new System.Drawing.Point(3, 3);
			this.aExtraUnit.Multiline = true;
			this.aExtraUnit.Name = "aExtraUnit";
			this.aExtraUnit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.aExtraUnit.Size = new System.Drawing.Size(533, 167);
			this.aExtraUnit.TabIndex = 22;
			this.aExtraUnit.WordWrap = false;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.aOutstandingReportDays);
			this.tabPage2.Controls.Add(this.label82);
			this.tabPage2.Location = new System.Drawing.Point(4, 29);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(539, 173);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "欠繳報表日數";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// aOutstandingReportDays
			// 
			this.aOutstandingReportDays.Location = new System.Drawing.Point(6, 6);
			this.aOutstandingReportDays.Multiline = true;
			this.aOutstandingReportDays.Name = "aOutstandingReportDays";
			this.aOutstandingReportDays.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.aOutstandingReportDays.Size = new System.Drawing.Size(115, 184);
			this.aOutstandingReportDays.TabIndex = 24;
			this.aOutstandingReportDays.WordWrap = false;
			// 
			// label82
			// 
			this.label82.AutoSize = true;
			this.label82.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label82.Location = new System.Drawing.Point(128, 9);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(77, 60);
			this.label82.TabIndex = 26;
			this.label82.Text = "0 - 所有\r\n>0 - 欠款\r\n<0 - 繳款";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.aContractExpItemList);
			this.tabPage3.Location = new System.Drawing.Point(4, 29);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(539, 173);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "合約其他資料";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// aContractExpItemList
			// 
			this.aContractExpItemList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractExpItemList.Location = new System.Drawing.Point(0, 0);
			this.aContractExpItemList.Multiline = true;
			this.aContractExpItemList.Name = "aContractExpItemList";
			this.aContractExpItemList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.aContractExpItemList.Size = new System.Drawing.Size(539, 173);
			this.aContractExpItemList.TabIndex = 23;
			this.aContractExpItemList.WordWrap = false;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label93);
			this.groupBox6.Controls.Add(this.label91);
			this.groupBox6.Controls.Add(this.aInvoiceFormat);
			this.groupBox6.Controls.Add(this.label90);
			this.groupBox6.Controls.Add(this.label92);
			this.groupBox6.Controls.Add(this.label88);
			this.groupBox6.Controls.Add(this.aInvoicePrintTopMargin);
			this.groupBox6.Controls.Add(this.aInvoicePrintHeaderLeftMargin);
			this.groupBox6.Controls.Add(this.label89);
			this.groupBox6.Controls.Add(this.aInvoicePrintBottomMargin);
			this.groupBox6.Controls.Add(this.label87);
			this.groupBox6.Location = new System.Drawing.Point(590, 169);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(215, 228);
			this.groupBox6.TabIndex = 28;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "發票格式";
			// 
			// label93
			// 
			this.label93.AutoSize = true;
			this.label93.Location = new System.Drawing.Point(181, 140);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(27, 20);
			this.label93.TabIndex = 50;
			this.label93.Text = "px";
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Location = new System.Drawing.Point(181, 106);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(27, 20);
			this.label91.TabIndex = 50;
			this.label91.Text = "px";
			// 
			// aInvoiceFormat
			// 
			this.aInvoiceFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aInvoiceFormat.FormattingEnabled = true;
			this.aInvoiceFormat.Items.AddRange(new object[] {
            "format1",
            "format2",
            "format3",
            "format4",
            "custom"});
			this.aInvoiceFormat.Location = new System.Drawing.Point(17, 27);
			this.aInvoiceFormat.Name = "aInvoiceFormat";
			this.aInvoiceFormat.Size = new System.Drawing.Size(166, 28);
			this.aInvoiceFormat.TabIndex = 10;
			// 
			// label90
			// 
			this.label90.AutoSize = true;
			this.label90.Location = new System.Drawing.Point(181, 72);
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size(27, 20);
			this.label90.TabIndex = 50;
			this.label90.Text = "px";
			// 
			// label92
			// 
			this.label92.AutoSize = true;
			this.label92.Location = new System.Drawing.Point(6, 140);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(100, 20);
			this.label92.TabIndex = 22;
			this.label92.Text = "Header Left:";
			// 
			// label88
			// 
			this.label88.AutoSize = true;
			this.label88.Location = new System.Drawing.Point(6, 106);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(104, 20);
			this.label88.TabIndex = 22;
			this.label88.Text = "Bottom Mar:";
			// 
			// aInvoicePrintTopMargin
			// 
			this.aInvoicePrintTopMargin.AllowDecimal = true;
			this.aInvoicePrintTopMargin.AllowEmpty = false;
			this.aInvoicePrintTopMargin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aInvoicePrintTopMargin.Location = new System.Drawing.Point(112, 68);
			this.aInvoicePrintTopMargin.Name = "aInvoicePrintTopMargin";
			this.aInvoicePrintTopMargin.Size = new System.Drawing.Size(63, 28);
			this.aInvoicePrintTopMargin.TabIndex = 11;
			this.aInvoicePrintTopMargin.Text = "0";
			this.aInvoicePrintTopMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// aInvoicePrintHeaderLeftMargin
			// 
			this.aInvoicePrintHeaderLeftMargin.AllowDecimal = true;
			this.aInvoicePrintHeaderLeftMargin.AllowEmpty = false;
			this.aInvoicePrintHeaderLeftMargin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aInvoicePrintHeaderLeftMargin.Location = new System.Drawing.Point(112, 136);
			this.aInvoicePrintHeaderLeftMargin.Name = "aInvoicePrintHeaderLeftMargin";
			this.aInvoicePrintHeaderLeftMargin.Size = new System.Drawing.Size(63, 28);
			this.aInvoicePrintHeaderLeftMargin.TabIndex = 11;
			this.aInvoicePrintHeaderLeftMargin.Text = "0";
			this.aInvoicePrintHeaderLeftMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label89
			// 
			this.label89.AutoSize = true;
			this.label89.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label89.Location = new System.Drawing.Point(8, 177);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(98, 17);
			this.label89.TabIndex = 22;
			this.label89.Text = "0 - Use Default";
			// 
			// aInvoicePrintBottomMargin
			// 
			this.aInvoicePrintBottomMargin.AllowDecimal = true;
			this.aInvoicePrintBottomMargin.AllowEmpty = false;
			this.aInvoicePrintBottomMargin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aInvoicePrintBottomMargin.Location = new System.Drawing.Point(112, 102);
			this.aInvoicePrintBottomMargin.Name = "aInvoicePrintBottomMargin";
			this.aInvoicePrintBottomMargin.Size = new System.Drawing.Size(63, 28);
			this.aInvoicePrintBottomMargin.TabIndex = 11;
			this.aInvoicePrintBottomMargin.Text = "0";
			this.aInvoicePrintBottomMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label87
			// 
			this.label87.AutoSize = true;
			this.label87.Location = new System.Drawing.Point(6, 72);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(100, 20);
			this.label87.TabIndex = 22;
			this.label87.Text = "Top Margin:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label85);
			this.groupBox2.Controls.Add(this.label83);
			this.groupBox2.Controls.Add(this.aContractPrintHideLogo);
			this.groupBox2.Controls.Add(this.label86);
			this.groupBox2.Controls.Add(this.label84);
			this.groupBox2.Controls.Add(this.label69);
			this.groupBox2.Controls.Add(this.aContractPrintBottomMargin);
			this.groupBox2.Controls.Add(this.aContractPrintTopMargin);
			this.groupBox2.Controls.Add(this.aContractFormat);
			this.groupBox2.Location = new System.Drawing.Point(358, 155);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 242);
			this.groupBox2.TabIndex = 27;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "借用書格式";
			// 
			// label85
			// 
			this.label85.AutoSize = true;
			this.label85.Location = new System.Drawing.Point(186, 140);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(27, 20);
			this.label85.TabIndex = 50;
			this.label85.Text = "px";
			// 
			// label83
			// 
			this.label83.AutoSize = true;
			this.label83.Location = new System.Drawing.Point(182, 106);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(27, 20);
			this.label83.TabIndex = 50;
			this.label83.Text = "px";
			// 
			// aContractPrintHideLogo
			// 
			this.aContractPrintHideLogo.AutoSize = true;
			this.aContractPrintHideLogo.BackColor = System.Drawing.SystemColors.Window;
			this.aContractPrintHideLogo.Location = new System.Drawing.Point(15, 72);
			this.aContractPrintHideLogo.Name = "aContractPrintHideLogo";
			this.aContractPrintHideLogo.Size = new System.Drawing.Size(191, 24);
			this.aContractPrintHideLogo.TabIndex = 49;
			this.aContractPrintHideLogo.Text = "不顯示 Logo 及 Footer";
			this.aContractPrintHideLogo.UseVisualStyleBackColor = false;
			// 
			// label86
			// 
			this.label86.AutoSize = true;
			this.label86.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label86.Location = new System.Drawing.Point(11, 167);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(98, 17);
			this.label86.TabIndex = 22;
			this.label86.Text = "0 - Use Default";
			// 
			// label84
			// 
			this.label84.AutoSize = true;
			this.label84.Location = new System.Drawing.Point(11, 140);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(104, 20);
			this.label84.TabIndex = 22;
			this.label84.Text = "Bottom Mar:";
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(11, 106);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(100, 20);
			this.label69.TabIndex = 22;
			this.label69.Text = "Top Margin:";
			// 
			// aContractPrintBottomMargin
			// 
			this.aContractPrintBottomMargin.AllowDecimal = true;
			this.aContractPrintBottomMargin.AllowEmpty = false;
			this.aContractPrintBottomMargin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aContractPrintBottomMargin.Location = new System.Drawing.Point(117, 136);
			this.aContractPrintBottomMargin.Name = "aContractPrintBottomMargin";
			this.aContractPrintBottomMargin.Size = new System.Drawing.Size(63, 28);
			this.aContractPrintBottomMargin.TabIndex = 11;
			this.aContractPrintBottomMargin.Text = "0";
			this.aContractPrintBottomMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// aContractPrintTopMargin
			// 
			this.aContractPrintTopMargin.AllowDecimal = true;
			this.aContractPrintTopMargin.AllowEmpty = false;
			this.aContractPrintTopMargin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aContractPrintTopMargin.Location = new System.Drawing.Point(117, 102);
			this.aContractPrintTopMargin.Name = "aContractPrintTopMargin";
			this.aContractPrintTopMargin.Size = new System.Drawing.Size(63, 28);
			this.aContractPrintTopMargin.TabIndex = 11;
			this.aContractPrintTopMargin.Text = "0";
			this.aContractPrintTopMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// aContractFormat
			// 
			this.aContractFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aContractFormat.FormattingEnabled = true;
			this.aContractFormat.Items.AddRange(new object[] {
            "format1",
            "format2",
            "format3",
            "format4",
            "format5",
            "custom"});
			this.aContractFormat.Location = new System.Drawing.Point(15, 27);
			this.aContractFormat.Name = "aContractFormat";
			this.aContractFormat.Size = new System.Drawing.Size(194, 28);
			this.aContractFormat.TabIndex = 10;
			// 
			// aAutoNoFormat
			// 
			this.aAutoNoFormat.Location = new System.Drawing.Point(158, 446);
			this.aAutoNoFormat.Name = "aAutoNoFormat";
			this.aAutoNoFormat.Size = new System.Drawing.Size(182, 28);
			this.aAutoNoFormat.TabIndex = 20;
			// 
			// label75
			// 
			this.label75.AutoSize = true;
			this.label75.Location = new System.Drawing.Point(17, 449);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(141, 20);
			this.label75.TabIndex = 21;
			this.label75.Text = "自動編號一般格式:";
			// 
			// aCompanyPrefix
			// 
			this.aCompanyPrefix.Location = new System.Drawing.Point(116, 412);
			this.aCompanyPrefix.Name = "aCompanyPrefix";
			this.aCompanyPrefix.Size = new System.Drawing.Size(105, 28);
			this.aCompanyPrefix.TabIndex = 20;
			// 
			// label77
			// 
			this.label77.AutoSize = true;
			this.label77.Location = new System.Drawing.Point(361, 412);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(73, 20);
			this.label77.TabIndex = 21;
			this.label77.Text = "選項列表";
			// 
			// label74
			// 
			this.label74.AutoSize = true;
			this.label74.Location = new System.Drawing.Point(17, 415);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(91, 20);
			this.label74.TabIndex = 21;
			this.label74.Text = "公司 Prefix:";
			// 
			// label76
			// 
			this.label76.AutoSize = true;
			this.label76.ForeColor = System.Drawing.Color.Red;
			this.label76.Location = new System.Drawing.Point(20, 477);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(121, 60);
			this.label76.TabIndex = 19;
			this.label76.Text = "{0} - 編號\r\n{1} - 類別 Prefix\r\n{2} - 公司 Prefix";
			// 
			// label73
			// 
			this.label73.AutoSize = true;
			this.label73.ForeColor = System.Drawing.Color.Red;
			this.label73.Location = new System.Drawing.Point(31, 377);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(189, 20);
			this.label73.TabIndex = 19;
			this.label73.Text = "(只對月租有效，1- 28 號)";
			// 
			// aUseRentStartDay
			// 
			this.aUseRentStartDay.AutoSize = true;
			this.aUseRentStartDay.BackColor = System.Drawing.SystemColors.Window;
			this.aUseRentStartDay.Location = new System.Drawing.Point(31, 348);
			this.aUseRentStartDay.Name = "aUseRentStartDay";
			this.aUseRentStartDay.Size = new System.Drawing.Size(108, 24);
			this.aUseRentStartDay.TabIndex = 18;
			this.aUseRentStartDay.Text = "每月結算日";
			this.aUseRentStartDay.UseVisualStyleBackColor = false;
			this.aUseRentStartDay.CheckedChanged += new System.EventHandler(this.aUseRentStartDay_CheckedChanged);
			// 
			// aRentStartDay
			// 
			this.aRentStartDay.AllowDecimal = false;
			this.aRentStartDay.AllowEmpty = false;
			this.aRentStartDay.Enabled = false;
			this.aRentStartDay.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aRentStartDay.Location = new System.Drawing.Point(145, 346);
			this.aRentStartDay.Name = "aRentStartDay";
			this.aRentStartDay.Size = new System.Drawing.Size(40, 28);
			this.aRentStartDay.TabIndex = 15;
			this.aRentStartDay.Text = "1";
			this.aRentStartDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label72
			// 
			this.label72.AutoSize = true;
			this.label72.Location = new System.Drawing.Point(196, 350);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(25, 20);
			this.label72.TabIndex = 16;
			this.label72.Text = "號";
			// 
			// label78
			// 
			this.label78.AutoSize = true;
			this.label78.Location = new System.Drawing.Point(586, 112);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(73, 20);
			this.label78.TabIndex = 11;
			this.label78.Text = "收據格式";
			// 
			// aReceiptFormat
			// 
			this.aReceiptFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aReceiptFormat.FormattingEnabled = true;
			this.aReceiptFormat.Items.AddRange(new object[] {
            "format1",
            "format2",
            "custom"});
			this.aReceiptFormat.Location = new System.Drawing.Point(590, 135);
			this.aReceiptFormat.Name = "aReceiptFormat";
			this.aReceiptFormat.Size = new System.Drawing.Size(141, 28);
			this.aReceiptFormat.TabIndex = 10;
			// 
			// aInvoiceDNMonths
			// 
			this.aInvoiceDNMonths.AllowDecimal = false;
			this.aInvoiceDNMonths.AllowEmpty = false;
			this.aInvoiceDNMonths.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aInvoiceDNMonths.Location = new System.Drawing.Point(465, 104);
			this.aInvoiceDNMonths.Name = "aInvoiceDNMonths";
			this.aInvoiceDNMonths.Size = new System.Drawing.Size(40, 28);
			this.aInvoiceDNMonths.TabIndex = 6;
			this.aInvoiceDNMonths.Text = "0";
			this.aInvoiceDNMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label67
			// 
			this.label67.AutoSize = true;
			this.label67.Location = new System.Drawing.Point(516, 108);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(25, 20);
			this.label67.TabIndex = 7;
			this.label67.Text = "月";
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.Location = new System.Drawing.Point(354, 108);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(105, 20);
			this.label66.TabIndex = 7;
			this.label66.Text = "列印繳款通知";
			// 
			// aImageBrowse
			// 
			this.aImageBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aImageBrowse.BackgroundImage")));
			this.aImageBrowse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.aImageBrowse.Caption = "瀏覽";
			this.aImageBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.aImageBrowse.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aImageBrowse.Key = null;
			this.aImageBrowse.Location = new System.Drawing.Point(570, 60);
			this.aImageBrowse.Name = "aImageBrowse";
			this.aImageBrowse.ShortcutKey = System.Windows.Forms.Keys.None;
			this.aImageBrowse.Size = new System.Drawing.Size(72, 30);
			this.aImageBrowse.TabIndex = 3;
			this.aImageBrowse.TabStop = false;
			this.aImageBrowse.Text = "瀏覽";
			this.aImageBrowse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.aImageBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aImageBrowse.UseVisualStyleBackColor = false;
			this.aImageBrowse.WidthCount = 1;
			this.aImageBrowse.Click += new System.EventHandler(this.aImageBrowse_Click);
			// 
			// aImagePath
			// 
			this.aImagePath.Location = new System.Drawing.Point(116, 63);
			this.aImagePath.Name = "aImagePath";
			this.aImagePath.Size = new System.Drawing.Size(448, 28);
			this.aImagePath.TabIndex = 2;
			// 
			// aYearAfter
			// 
			this.aYearAfter.AllowDecimal = true;
			this.aYearAfter.AllowEmpty = false;
			this.aYearAfter.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aYearAfter.Location = new System.Drawing.Point(215, 21);
			this.aYearAfter.Name = "aYearAfter";
			this.aYearAfter.Size = new System.Drawing.Size(40, 28);
			this.aYearAfter.TabIndex = 1;
			this.aYearAfter.Text = "0";
			this.aYearAfter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// aYearBefore
			// 
			this.aYearBefore.AllowDecimal = true;
			this.aYearBefore.AllowEmpty = false;
			this.aYearBefore.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aYearBefore.Location = new System.Drawing.Point(131, 21);
			this.aYearBefore.Name = "aYearBefore";
			this.aYearBefore.Size = new System.Drawing.Size(40, 28);
			this.aYearBefore.TabIndex = 0;
			this.aYearBefore.Text = "0";
			this.aYearBefore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(17, 66);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(93, 20);
			this.label14.TabIndex = 3;
			this.label14.Text = "圖片文件夾:";
			// 
			// aChangeNextNumber
			// 
			this.aChangeNextNumber.AutoSize = true;
			this.aChangeNextNumber.BackColor = System.Drawing.SystemColors.Window;
			this.aChangeNextNumber.Location = new System.Drawing.Point(31, 108);
			this.aChangeNextNumber.Name = "aChangeNextNumber";
			this.aChangeNextNumber.Size = new System.Drawing.Size(140, 24);
			this.aChangeNextNumber.TabIndex = 4;
			this.aChangeNextNumber.Text = "更改下一個編號";
			this.aChangeNextNumber.UseVisualStyleBackColor = false;
			this.aChangeNextNumber.CheckedChanged += new System.EventHandler(this.aChangeNextNumber_CheckedChanged);
			// 
			// aChangeNextNumberGroup
			// 
			this.aChangeNextNumberGroup.Controls.Add(this.aFormatNextNumber);
			this.aChangeNextNumberGroup.Controls.Add(this.aCustomerNextNumber);
			this.aChangeNextNumberGroup.Controls.Add(this.aContractNextNumber);
			this.aChangeNextNumberGroup.Controls.Add(this.aNextNumber3);
			this.aChangeNextNumberGroup.Controls.Add(this.aNextNumber2);
			this.aChangeNextNumberGroup.Controls.Add(this.aNextNumber1);
			this.aChangeNextNumberGroup.Enabled = false;
			this.aChangeNextNumberGroup.Location = new System.Drawing.Point(21, 110);
			this.aChangeNextNumberGroup.Name = "aChangeNextNumberGroup";
			this.aChangeNextNumberGroup.Size = new System.Drawing.Size(327, 230);
			this.aChangeNextNumberGroup.TabIndex = 5;
			this.aChangeNextNumberGroup.TabStop = false;
			// 
			// aFormatNextNumber
			// 
			this.aFormatNextNumber.Location = new System.Drawing.Point(21, 174);
			this.aFormatNextNumber.Name = "aFormatNextNumber";
			this.aFormatNextNumber.Size = new System.Drawing.Size(298, 42);
			this.aFormatNextNumber.TabIndex = 3;
			this.aFormatNextNumber.Text = "自定編號";
			this.aFormatNextNumber.UseVisualStyleBackColor = true;
			this.aFormatNextNumber.Click += new System.EventHandler(this.aFormatNextNumber_Click);
			// 
			// aCustomerNextNumber
			// 
			this.aCustomerNextNumber.Caption = "Caption:";
			this.aCustomerNextNumber.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aCustomerNextNumber.Location = new System.Drawing.Point(21, 105);
			this.aCustomerNextNumber.Margin = new System.Windows.Forms.Padding(5);
			this.aCustomerNextNumber.Name = "aCustomerNextNumber";
			this.aCustomerNextNumber.Number = "0";
			this.aCustomerNextNumber.Prefix = "Prefix";
			this.aCustomerNextNumber.Size = new System.Drawing.Size(298, 36);
			this.aCustomerNextNumber.TabIndex = 2;
			// 
			// aContractNextNumber
			// 
			this.aContractNextNumber.Caption = "Caption:";
			this.aContractNextNumber.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aContractNextNumber.Location = new System.Drawing.Point(21, 67);
			this.aContractNextNumber.Margin = new System.Windows.Forms.Padding(5);
			this.aContractNextNumber.Name = "aContractNextNumber";
			this.aContractNextNumber.Number = "0";
			this.aContractNextNumber.Prefix = "Prefix";
			this.aContractNextNumber.Size = new System.Drawing.Size(298, 36);
			this.aContractNextNumber.TabIndex = 1;
			// 
			// aNextNumber3
			// 
			this.aNextNumber3.Caption = "Caption:";
			this.aNextNumber3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aNextNumber3.Location = new System.Drawing.Point(21, 151);
			this.aNextNumber3.Margin = new System.Windows.Forms.Padding(5);
			this.aNextNumber3.Name = "aNextNumber3";
			this.aNextNumber3.Number = "0";
			this.aNextNumber3.Prefix = "Prefix";
			this.aNextNumber3.Size = new System.Drawing.Size(298, 36);
			this.aNextNumber3.TabIndex = 2;
			this.aNextNumber3.Visible = false;
			// 
			// aNextNumber2
			// 
			this.aNextNumber2.Caption = "Caption:";
			this.aNextNumber2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aNextNumber2.Location = new System.Drawing.Point(21, 29);
			this.aNextNumber2.Margin = new System.Windows.Forms.Padding(5);
			this.aNextNumber2.Name = "aNextNumber2";
			this.aNextNumber2.Number = "0";
			this.aNextNumber2.Prefix = "Prefix";
			this.aNextNumber2.Size = new System.Drawing.Size(298, 36);
			this.aNextNumber2.TabIndex = 0;
			// 
			// aNextNumber1
			// 
			this.aNextNumber1.Caption = "Caption:";
			this.aNextNumber1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aNextNumber1.Location = new System.Drawing.Point(21, 192);
			this.aNextNumber1.Margin = new System.Windows.Forms.Padding(5);
			this.aNextNumber1.Name = "aNextNumber1";
			this.aNextNumber1.Number = "0";
			this.aNextNumber1.Prefix = "Prefix";
			this.aNextNumber1.Size = new System.Drawing.Size(298, 36);
			this.aNextNumber1.TabIndex = 0;
			this.aNextNumber1.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(184, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "後";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(100, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "前";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "篩選年份:";
			// 
			// aMainTab
			// 
			this.aMainTab.Controls.Add(this.aGeneralTabPage);
			this.aMainTab.Controls.Add(this.aOptionsTabPage);
			this.aMainTab.Controls.Add(this.aFloorPlanTabPage);
			this.aMainTab.Controls.Add(this.aContractReportTabPage);
			this.aMainTab.Controls.Add(this.aPrintBankInfoTabPage);
			this.aMainTab.Controls.Add(this.aLinkTabPage);
			this.aMainTab.Controls.Add(this.aListingsTabPage);
			this.aMainTab.Controls.Add(this.aPrintTabPage);
			this.aMainTab.Controls.Add(this.aDesignTabPage);
			this.aMainTab.Controls.Add(this.aAccountTabPage);
			this.aMainTab.Controls.Add(this.aChartOfAccountTabPage);
			this.aMainTab.Controls.Add(this.aCompanyTabPage);
			this.aMainTab.Controls.Add(this.aReportSumTabPage);
			this.aMainTab.Controls.Add(this.aProportionRentTabPage);
			this.aMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aMainTab.Location = new System.Drawing.Point(5, 5);
			this.aMainTab.Name = "aMainTab";
			this.aMainTab.SelectedIndex = 0;
			this.aMainTab.Size = new System.Drawing.Size(919, 813);
			this.aMainTab.TabIndex = 0;
			// 
			// aOptionsTabPage
			// 
			this.aOptionsTabPage.Controls.Add(this.groupBox7);
			this.aOptionsTabPage.Controls.Add(this.aInvoiceShowPaymentMethod);
			this.aOptionsTabPage.Controls.Add(this.aInvoiceShowPaymentMethodFormat);
			this.aOptionsTabPage.Controls.Add(this.groupBox3);
			this.aOptionsTabPage.Controls.Add(this.aPrintDateFormat);
			this.aOptionsTabPage.Controls.Add(this.aPrintDateFormatEnabled);
			this.aOptionsTabPage.Controls.Add(this.label103);
			this.aOptionsTabPage.Controls.Add(this.label102);
			this.aOptionsTabPage.Controls.Add(this.aInvoiceCustomItemEnabled);
			this.aOptionsTabPage.Controls.Add(this.aInvoiceCustomItemGroup);
			this.aOptionsTabPage.Controls.Add(this.groupBox5);
			this.aOptionsTabPage.Controls.Add(this.groupBox4);
			this.aOptionsTabPage.Controls.Add(this.label80);
			this.aOptionsTabPage.Controls.Add(this.aInvoicePrintType);
			this.aOptionsTabPage.Location = new System.Drawing.Point(4, 29);
			this.aOptionsTabPage.Name = "aOptionsTabPage";
			this.aOptionsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aOptionsTabPage.Size = new System.Drawing.Size(911, 780);
			this.aOptionsTabPage.TabIndex = 11;
			this.aOptionsTabPage.Text = "選項";
			this.aOptionsTabPage.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.aCustomCompanyHeaderAlign);
			this.groupBox7.Controls.Add(this.aCustomCompanyHeaderText);
			this.groupBox7.Controls.Add(this.aCustomCompanyHeader);
			this.groupBox7.Controls.Add(this.aShowCompanyHeader);
			this.groupBox7.Controls.Add(this.label112);
			this.groupBox7.Controls.Add(this.label111);
			this.groupBox7.Controls.Add(this.label110);
			this.groupBox7.Controls.Add(this.aInvoiceUseCompanyTel);
			this.groupBox7.Controls.Add(this.aInvoiceUseCompanyAddress);
			this.groupBox7.Controls.Add(this.aInvoiceUseCompanyName);
			this.groupBox7.Location = new System.Drawing.Point(577, 357);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(314, 370);
			this.groupBox7.TabIndex = 51;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "列印發票標題";
			// 
			// aCustomCompanyHeaderAlign
			// 
			this.aCustomCompanyHeaderAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCustomCompanyHeaderAlign.FormattingEnabled = true;
			this.aCustomCompanyHeaderAlign.Location = new System.Drawing.Point(10, 223);
			this.aCustomCompanyHeaderAlign.Name = "aCustomCompanyHeaderAlign";
			this.aCustomCompanyHeaderAlign.Size = new System.Drawing.Size(298, 28);
			this.aCustomCompanyHeaderAlign.TabIndex = 5;
			// 
			// aCustomCompanyHeaderText
			// 
			this.aCustomCompanyHeaderText.Location = new System.Drawing.Point(10, 257);
			this.aCustomCompanyHeaderText.Multiline = true;
			this.aCustomCompanyHeaderText.Name = "aCustomCompanyHeaderText";
			this.aCustomCompanyHeaderText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aCustomCompanyHeaderText.Size = new System.Drawing.Size(298, 107);
			this.aCustomCompanyHeaderText.TabIndex = 6;
			this.aCustomCompanyHeaderText.WordWrap = false;
			// 
			// aCustomCompanyHeader
			// 
			this.aCustomCompanyHeader.AutoSize = true;
			this.aCustomCompanyHeader.BackColor = System.Drawing.SystemColors.Window;
			this.aCustomCompanyHeader.Location = new System.Drawing.Point(10, 176);
			this.aCustomCompanyHeader.Name = "aCustomCompanyHeader";
			this.aCustomCompanyHeader.Size = new System.Drawing.Size(198, 44);
			this.aCustomCompanyHeader.TabIndex = 4;
			this.aCustomCompanyHeader.Text = "自定發票標題\r\n(其他標題設定將會無效)";
			this.aCustomCompanyHeader.UseVisualStyleBackColor = false;
			// 
			// aShowCompanyHeader
			// 
			this.aShowCompanyHeader.AutoSize = true;
			this.aShowCompanyHeader.BackColor = System.Drawing.SystemColors.Window;
			this.aShowCompanyHeader.Location = new System.Drawing.Point(10, 25);
			this.aShowCompanyHeader.Name = "aShowCompanyHeader";
			this.aShowCompanyHeader.Size = new System.Drawing.Size(156, 24);
			this.aShowCompanyHeader.TabIndex = 0;
			this.aShowCompanyHeader.Text = "發票顯示公司標題";
			this.aShowCompanyHeader.UseVisualStyleBackColor = false;
			// 
			// label112
			// 
			this.label112.AutoSize = true;
			this.label112.Location = new System.Drawing.Point(6, 120);
			this.label112.Name = "label112";
			this.label112.Size = new System.Drawing.Size(73, 20);
			this.label112.TabIndex = 11;
			this.label112.Text = "公司電話";
			// 
			// label111
			// 
			this.label111.AutoSize = true;
			this.label111.Location = new System.Drawing.Point(6, 88);
			this.label111.Name = "label111";
			this.label111.Size = new System.Drawing.Size(73, 20);
			this.label111.TabIndex = 11;
			this.label111.Text = "公司地址";
			// 
			// label110
			// 
			this.label110.AutoSize = true;
			this.label110.Location = new System.Drawing.Point(6, 57);
			this.label110.Name = "label110";
			this.label110.Size = new System.Drawing.Size(73, 20);
			this.label110.TabIndex = 11;
			this.label110.Text = "公司名稱";
			// 
			// aInvoiceUseCompanyTel
			// 
			this.aInvoiceUseCompanyTel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aInvoiceUseCompanyTel.FormattingEnabled = true;
			this.aInvoiceUseCompanyTel.Location = new System.Drawing.Point(85, 116);
			this.aInvoiceUseCompanyTel.Name = "aInvoiceUseCompanyTel";
			this.aInvoiceUseCompanyTel.Size = new System.Drawing.Size(155, 28);
			this.aInvoiceUseCompanyTel.TabIndex = 3;
			// 
			// aInvoiceUseCompanyAddress
			// 
			this.aInvoiceUseCompanyAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aInvoiceUseCompanyAddress.FormattingEnabled = true;
			this.aInvoiceUseCompanyAddress.Location = new System.Drawing.Point(85, 84);
			this.aInvoiceUseCompanyAddress.Name = "aInvoiceUseCompanyAddress";
			this.aInvoiceUseCompanyAddress.Size = new System.Drawing.Size(155, 28);
			this.aInvoiceUseCompanyAddress.TabIndex = 2;
			// 
			// aInvoiceUseCompanyName
			// 
			this.aInvoiceUseCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aInvoiceUseCompanyName.FormattingEnabled = true;
			this.aInvoiceUseCompanyName.Location = new System.Drawing.Point(85, 53);
			this.aInvoiceUseCompanyName.Name = "aInvoiceUseCompanyName";
			this.aInvoiceUseCompanyName.Size = new System.Drawing.Size(155, 28);
			this.aInvoiceUseCompanyName.TabIndex = 1;
			// 
			// aInvoiceShowPaymentMethod
			// 
			this.aInvoiceShowPaymentMethod.AutoSize = true;
			this.aInvoiceShowPaymentMethod.BackColor = System.Drawing.SystemColors.Window;
			this.aInvoiceShowPaymentMethod.Location = new System.Drawing.Point(577, 239);
			this.aInvoiceShowPaymentMethod.Name = "aInvoiceShowPaymentMethod";
			this.aInvoiceShowPaymentMethod.Size = new System.Drawing.Size(188, 24);
			this.aInvoiceShowPaymentMethod.TabIndex = 9;
			this.aInvoiceShowPaymentMethod.Text = "列印發票顯示付款方式";
			this.aInvoiceShowPaymentMethod.UseVisualStyleBackColor = false;
			this.aInvoiceShowPaymentMethod.CheckedChanged += new System.EventHandler(this.aInvoiceShowPaymentMethod_CheckedChanged);
			// 
			// aInvoiceShowPaymentMethodFormat
			// 
			this.aInvoiceShowPaymentMethodFormat.Enabled = false;
			this.aInvoiceShowPaymentMethodFormat.Location = new System.Drawing.Point(577, 270);
			this.aInvoiceShowPaymentMethodFormat.Name = "aInvoiceShowPaymentMethodFormat";
			this.aInvoiceShowPaymentMethodFormat.Size = new System.Drawing.Size(284, 28);
			this.aInvoiceShowPaymentMethodFormat.TabIndex = 54;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.aShowInvoiceNoCard);
			this.groupBox3.Controls.Add(this.aInvoiceCaptionCenter);
			this.groupBox3.Controls.Add(this.aUseOwnerPaymentInfo);
			this.groupBox3.Controls.Add(this.aShowInvoiceNoDeposit);
			this.groupBox3.Controls.Add(this.aInvoiceShowFloorName);
			this.groupBox3.Controls.Add(this.aInvoiceShowRemark);
			this.groupBox3.Controls.Add(this.aInvoiceGroupRent);
			this.groupBox3.Controls.Add(this.aPrintDepositCard);
			this.groupBox3.Controls.Add(this.aShowInvoiceRemark);
			this.groupBox3.Controls.Add(this.aShowInvoiceSign);
			this.groupBox3.Location = new System.Drawing.Point(295, 20);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(272, 443);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "列印發票";
			// 
			// aShowInvoiceNoCard
			// 
			this.aShowInvoiceNoCard.AutoSize = true;
			this.aShowInvoiceNoCard.BackColor = System.Drawing.SystemColors.Window;
			this.aShowInvoiceNoCard.Location = new System.Drawing.Point(16, 278);
			this.aShowInvoiceNoCard.Name = "aShowInvoiceNoCard";
			this.aShowInvoiceNoCard.Size = new System.Drawing.Size(188, 44);
			this.aShowInvoiceNoCard.TabIndex = 7;
			this.aShowInvoiceNoCard.Text = "列印發票不顯示智能咭\r\n(只適用列印所有資料)";
			this.aShowInvoiceNoCard.UseVisualStyleBackColor = false;
			// 
			// aInvoiceCaptionCenter
			// 
			this.aInvoiceCaptionCenter.AutoSize = true;
			this.aInvoiceCaptionCenter.BackColor = System.Drawing.SystemColors.Window;
			this.aInvoiceCaptionCenter.Location = new System.Drawing.Point(16, 393);
			this.aInvoiceCaptionCenter.Name = "aInvoiceCaptionCenter";
			this.aInvoiceCaptionCenter.Size = new System.Drawing.Size(156, 24);
			this.aInvoiceCaptionCenter.TabIndex = 9;
			this.aInvoiceCaptionCenter.Text = "列印公司標題置中";
			this.aInvoiceCaptionCenter.UseVisualStyleBackColor = false;
			// 
			// aUseOwnerPaymentInfo
			// 
			this.aUseOwnerPaymentInfo.AutoSize = true;
			this.aUseOwnerPaymentInfo.BackColor = System.Drawing.SystemColors.Window;
			this.aUseOwnerPaymentInfo.Location = new System.Drawing.Point(16, 337);
			this.aUseOwnerPaymentInfo.Name = "aUseOwnerPaymentInfo";
			this.aUseOwnerPaymentInfo.Size = new System.Drawing.Size(204, 44);
			this.aUseOwnerPaymentInfo.TabIndex = 8;
			this.aUseOwnerPaymentInfo.Text = "列印發票及租約付款戶口\r\n使用業主戶口";
			this.aUseOwnerPaymentInfo.UseVisualStyleBackColor = false;
			// 
			// aShowInvoiceNoDeposit
			// 
			this.aShowInvoiceNoDeposit.AutoSize = true;
			this.aShowInvoiceNoDeposit.BackColor = System.Drawing.SystemColors.Window;
			this.aShowInvoiceNoDeposit.Location = new System.Drawing.Point(16, 228);
			this.aShowInvoiceNoDeposit.Name = "aShowInvoiceNoDeposit";
			this.aShowInvoiceNoDeposit.Size = new System.Drawing.Size(182, 44);
			this.aShowInvoiceNoDeposit.TabIndex = 6;
			this.aShowInvoiceNoDeposit.Text = "列印發票不顯示按金\r\n(只適用列印所有資料)";
			this.aShowInvoiceNoDeposit.UseVisualStyleBackColor = false;
			// 
			// aInvoiceShowFloorName
			// 
			this.aInvoiceShowFloorName.AutoSize = true;
			this.aInvoiceShowFloorName.BackColor = System.Drawing.SystemColors.Window;
			this.aInvoiceShowFloorName.Location = new System.Drawing.Point(16, 195);
			this.aInvoiceShowFloorName.Name = "aInvoiceShowFloorName";
			this.aInvoiceShowFloorName.Size = new System.Drawing.Size(172, 24);
			this.aInvoiceShowFloorName.TabIndex = 5;
			this.aInvoiceShowFloorName.Text = "列印發票顯示倉名稱";
			this.aInvoiceShowFloorName.UseVisualStyleBackColor = false;
			// 
			// aInvoiceShowRemark
			// 
			this.aInvoiceShowRemark.AutoSize = true;
			this.aInvoiceShowRemark.BackColor = System.Drawing.SystemColors.Window;
			this.aInvoiceShowRemark.Location = new System.Drawing.Point(16, 33);
			this.aInvoiceShowRemark.Name = "aInvoiceShowRemark";
			this.aInvoiceShowRemark.Size = new System.Drawing.Size(156, 24);
			this.aInvoiceShowRemark.TabIndex = 0;
			this.aInvoiceShowRemark.Text = "發票顯示客戶備註";
			this.aInvoiceShowRemark.UseVisualStyleBackColor = false;
			// 
			// aInvoiceGroupRent
			// 
			this.aInvoiceGroupRent.AutoSize = true;
			this.aInvoiceGroupRent.BackColor = System.Drawing.SystemColors.Window;
			this.aInvoiceGroupRent.Location = new System.Drawing.Point(16, 162);
			this.aInvoiceGroupRent.Name = "aInvoiceGroupRent";
			this.aInvoiceGroupRent.Size = new System.Drawing.Size(156, 24);
			this.aInvoiceGroupRent.TabIndex = 4;
			this.aInvoiceGroupRent.Text = "列印發票合併租金";
			this.aInvoiceGroupRent.UseVisualStyleBackColor = false;
			// 
			// aPrintDepositCard
			// 
			this.aPrintDepositCard.AutoSize = true;
			this.aPrintDepositCard.BackColor = System.Drawing.SystemColors.Window;
			this.aPrintDepositCard.Location = new System.Drawing.Point(16, 63);
			this.aPrintDepositCard.Name = "aPrintDepositCard";
			this.aPrintDepositCard.Size = new System.Drawing.Size(172, 24);
			this.aPrintDepositCard.TabIndex = 1;
			this.aPrintDepositCard.Text = "按金發票顯示智能咭";
			this.aPrintDepositCard.UseVisualStyleBackColor = false;
			// 
			// aShowInvoiceRemark
			// 
			this.aShowInvoiceRemark.AutoSize = true;
			this.aShowInvoiceRemark.BackColor = System.Drawing.SystemColors.Window;
			this.aShowInvoiceRemark.Location = new System.Drawing.Point(16, 96);
			this.aShowInvoiceRemark.Name = "aShowInvoiceRemark";
			this.aShowInvoiceRemark.Size = new System.Drawing.Size(188, 24);
			this.aShowInvoiceRemark.TabIndex = 2;
			this.aShowInvoiceRemark.Text = "列印發票顯示合約備註";
			this.aShowInvoiceRemark.UseVisualStyleBackColor = false;
			// 
			// aShowInvoiceSign
			// 
			this.aShowInvoiceSign.AutoSize = true;
			this.aShowInvoiceSign.BackColor = System.Drawing.SystemColors.Window;
			this.aShowInvoiceSign.Location = new System.Drawing.Point(16, 129);
			this.aShowInvoiceSign.Name = "aShowInvoiceSign";
			this.aShowInvoiceSign.Size = new System.Drawing.Size(156, 24);
			this.aShowInvoiceSign.TabIndex = 3;
			this.aShowInvoiceSign.Text = "列印發票顯示簽名";
			this.aShowInvoiceSign.UseVisualStyleBackColor = false;
			// 
			// aPrintDateFormat
			// 
			this.aPrintDateFormat.Enabled = false;
			this.aPrintDateFormat.FormattingEnabled = true;
			this.aPrintDateFormat.Items.AddRange(new object[] {
            "yyyy/MM/dd",
            "dd/MM/yyyy"});
			this.aPrintDateFormat.Location = new System.Drawing.Point(577, 185);
			this.aPrintDateFormat.Name = "aPrintDateFormat";
			this.aPrintDateFormat.Size = new System.Drawing.Size(155, 28);
			this.aPrintDateFormat.TabIndex = 53;
			// 
			// aPrintDateFormatEnabled
			// 
			this.aPrintDateFormatEnabled.AutoSize = true;
			this.aPrintDateFormatEnabled.BackColor = System.Drawing.SystemColors.Window;
			this.aPrintDateFormatEnabled.Location = new System.Drawing.Point(577, 155);
			this.aPrintDateFormatEnabled.Name = "aPrintDateFormatEnabled";
			this.aPrintDateFormatEnabled.Size = new System.Drawing.Size(160, 24);
			this.aPrintDateFormatEnabled.TabIndex = 52;
			this.aPrintDateFormatEnabled.Text = "統一列印日期格式:";
			this.aPrintDateFormatEnabled.UseVisualStyleBackColor = false;
			this.aPrintDateFormatEnabled.CheckedChanged += new System.EventHandler(this.aPrintDateFormatEnabled_CheckedChanged);
			// 
			// label103
			// 
			this.label103.AutoSize = true;
			this.label103.Location = new System.Drawing.Point(573, 305);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(113, 40);
			this.label103.TabIndex = 51;
			this.label103.Text = "格式:\r\n[pay_method]";
			this.label103.Click += new System.EventHandler(this.label103_Click);
			// 
			// label102
			// 
			this.label102.AutoSize = true;
			this.label102.Location = new System.Drawing.Point(752, 156);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(109, 80);
			this.label102.TabIndex = 51;
			this.label102.Text = "列印日期格式:\r\nyyyy - 年份\r\nMM - 月份\r\ndd - 日子";
			// 
			// aInvoiceCustomItemEnabled
			// 
			this.aInvoiceCustomItemEnabled.AutoSize = true;
			this.aInvoiceCustomItemEnabled.BackColor = System.Drawing.SystemColors.Window;
			this.aInvoiceCustomItemEnabled.Location = new System.Drawing.Point(36, 468);
			this.aInvoiceCustomItemEnabled.Name = "aInvoiceCustomItemEnabled";
			this.aInvoiceCustomItemEnabled.Size = new System.Drawing.Size(188, 24);
			this.aInvoiceCustomItemEnabled.TabIndex = 49;
			this.aInvoiceCustomItemEnabled.Text = "使用列印發票項目格式";
			this.aInvoiceCustomItemEnabled.UseVisualStyleBackColor = false;
			this.aInvoiceCustomItemEnabled.CheckedChanged += new System.EventHandler(this.aInvoiceCustomItemEnabled_CheckedChanged);
			// 
			// aInvoiceCustomItemGroup
			// 
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemLegend);
			this.aInvoiceCustomItemGroup.Controls.Add(this.label96);
			this.aInvoiceCustomItemGroup.Controls.Add(this.label95);
			this.aInvoiceCustomItemGroup.Controls.Add(this.label98);
			this.aInvoiceCustomItemGroup.Controls.Add(this.label97);
			this.aInvoiceCustomItemGroup.Controls.Add(this.label94);
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemCard);
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemDeposit);
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemCardUnit);
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemDepositUnit);
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemRentUnit);
			this.aInvoiceCustomItemGroup.Controls.Add(this.aInvoiceCustomItemRent);
			this.aInvoiceCustomItemGroup.Location = new System.Drawing.Point(24, 480);
			this.aInvoiceCustomItemGroup.Name = "aInvoiceCustomItemGroup";
			this.aInvoiceCustomItemGroup.Size = new System.Drawing.Size(543, 250);
			this.aInvoiceCustomItemGroup.TabIndex = 48;
			this.aInvoiceCustomItemGroup.TabStop = false;
			// 
			// aInvoiceCustomItemLegend
			// 
			this.aInvoiceCustomItemLegend.ForeColor = System.Drawing.Color.Blue;
			this.aInvoiceCustomItemLegend.Location = new System.Drawing.Point(12, 151);
			this.aInvoiceCustomItemLegend.Name = "aInvoiceCustomItemLegend";
			this.aInvoiceCustomItemLegend.Size = new System.Drawing.Size(525, 96);
			this.aInvoiceCustomItemLegend.TabIndex = 6;
			this.aInvoiceCustomItemLegend.Text = "-";
			// 
			// label96
			// 
			this.label96.AutoSize = true;
			this.label96.Location = new System.Drawing.Point(11, 118);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(93, 20);
			this.label96.TabIndex = 4;
			this.label96.Text = "智能咭項目:";
			// 
			// label95
			// 
			this.label95.AutoSize = true;
			this.label95.Location = new System.Drawing.Point(11, 84);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(77, 20);
			this.label95.TabIndex = 4;
			this.label95.Text = "按金項目:";
			// 
			// label98
			// 
			this.label98.AutoSize = true;
			this.label98.Location = new System.Drawing.Point(339, 24);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(41, 20);
			this.label98.TabIndex = 4;
			this.label98.Text = "單位";
			this.label98.Click += new System.EventHandler(this.label98_Click);
			// 
			// label97
			// 
			this.label97.AutoSize = true;
			this.label97.Location = new System.Drawing.Point(122, 24);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(41, 20);
			this.label97.TabIndex = 4;
			this.label97.Text = "名稱";
			// 
			// label94
			// 
			this.label94.AutoSize = true;
			this.label94.Location = new System.Drawing.Point(11, 50);
			this.label94.Name = "label94";
			this.label94.Size = new System.Drawing.Size(77, 20);
			this.label94.TabIndex = 4;
			this.label94.Text = "租金項目:";
			// 
			// aInvoiceCustomItemCard
			// 
			this.aInvoiceCustomItemCard.Location = new System.Drawing.Point(126, 115);
			this.aInvoiceCustomItemCard.Name = "aInvoiceCustomItemCard";
			this.aInvoiceCustomItemCard.Size = new System.Drawing.Size(191, 28);
			this.aInvoiceCustomItemCard.TabIndex = 4;
			// 
			// aInvoiceCustomItemDeposit
			// 
			this.aInvoiceCustomItemDeposit.Location = new System.Drawing.Point(126, 81);
			this.aInvoiceCustomItemDeposit.Name = "aInvoiceCustomItemDeposit";
			this.aInvoiceCustomItemDeposit.Size = new System.Drawing.Size(191, 28);
			this.aInvoiceCustomItemDeposit.TabIndex = 2;
			// 
			// aInvoiceCustomItemCardUnit
			// 
			this.aInvoiceCustomItemCardUnit.Location = new System.Drawing.Point(320, 115);
			this.aInvoiceCustomItemCardUnit.Name = "aInvoiceCustomItemCardUnit";
			this.aInvoiceCustomItemCardUnit.Size = new System.Drawing.Size(79, 28);
			this.aInvoiceCustomItemCardUnit.TabIndex = 5;
			// 
			// aInvoiceCustomItemDepositUnit
			// 
			this.aInvoiceCustomItemDepositUnit.Location = new System.Drawing.Point(320, 81);
			this.aInvoiceCustomItemDepositUnit.Name = "aInvoiceCustomItemDepositUnit";
			this.aInvoiceCustomItemDepositUnit.Size = new System.Drawing.Size(79, 28);
			this.aInvoiceCustomItemDepositUnit.TabIndex = 3;
			// 
			// aInvoiceCustomItemRentUnit
			// 
			this.aInvoiceCustomItemRentUnit.Location = new System.Drawing.Point(320, 47);
			this.aInvoiceCustomItemRentUnit.Name = "aInvoiceCustomItemRentUnit";
			this.aInvoiceCustomItemRentUnit.Size = new System.Drawing.Size(79, 28);
			this.aInvoiceCustomItemRentUnit.TabIndex = 1;
			// 
			// aInvoiceCustomItemRent
			// 
			this.aInvoiceCustomItemRent.Location = new System.Drawing.Point(126, 47);
			this.aInvoiceCustomItemRent.Name = "aInvoiceCustomItemRent";
			this.aInvoiceCustomItemRent.Size = new System.Drawing.Size(191, 28);
			this.aInvoiceCustomItemRent.TabIndex = 0;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.aReceiptShowContract);
			this.groupBox5.Controls.Add(this.aUseContractCustomCode);
			this.groupBox5.Controls.Add(this.aPrintReceptShowOpening);
			this.groupBox5.Controls.Add(this.aUsePromotePrice);
			this.groupBox5.Controls.Add(this.aUseCustomerAutoCode);
			this.groupBox5.Controls.Add(this.aExtraInfo);
			this.groupBox5.Controls.Add(this.aNoRentExpense);
			this.groupBox5.Controls.Add(this.aNoDepositExpense);
			this.groupBox5.Controls.Add(this.aPaymentTypeMonthlyOnly);
			this.groupBox5.Controls.Add(this.aNoCardExpense);
			this.groupBox5.Controls.Add(this.aUseFirstDay);
			this.groupBox5.Controls.Add(this.aUseOwnerSign);
			this.groupBox5.Location = new System.Drawing.Point(24, 20);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(265, 443);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "一般設定";
			// 
			// aReceiptShowContract
			// 
			this.aReceiptShowContract.AutoSize = true;
			this.aReceiptShowContract.BackColor = System.Drawing.SystemColors.Window;
			this.aReceiptShowContract.Location = new System.Drawing.Point(15, 396);
			this.aReceiptShowContract.Name = "aReceiptShowContract";
			this.aReceiptShowContract.Size = new System.Drawing.Size(204, 24);
			this.aReceiptShowContract.TabIndex = 11;
			this.aReceiptShowContract.Text = "列印收據時顯示合約編號";
			this.aReceiptShowContract.UseVisualStyleBackColor = false;
			// 
			// aUseContractCustomCode
			// 
			this.aUseContractCustomCode.AutoSize = true;
			this.aUseContractCustomCode.BackColor = System.Drawing.SystemColors.Window;
			this.aUseContractCustomCode.Location = new System.Drawing.Point(15, 363);
			this.aUseContractCustomCode.Name = "aUseContractCustomCode";
			this.aUseContractCustomCode.Size = new System.Drawing.Size(124, 24);
			this.aUseContractCustomCode.TabIndex = 10;
			this.aUseContractCustomCode.Text = "自訂合約編號";
			this.aUseContractCustomCode.UseVisualStyleBackColor = false;
			// 
			// aPrintReceptShowOpening
			// 
			this.aPrintReceptShowOpening.AutoSize = true;
			this.aPrintReceptShowOpening.BackColor = System.Drawing.SystemColors.Window;
			this.aPrintReceptShowOpening.Location = new System.Drawing.Point(15, 330);
			this.aPrintReceptShowOpening.Name = "aPrintReceptShowOpening";
			this.aPrintReceptShowOpening.Size = new System.Drawing.Size(236, 24);
			this.aPrintReceptShowOpening.TabIndex = 9;
			this.aPrintReceptShowOpening.Text = "列印發票及收據顯示上期餘額";
			this.aPrintReceptShowOpening.UseVisualStyleBackColor = false;
			// 
			// aUsePromotePrice
			// 
			this.aUsePromotePrice.AutoSize = true;
			this.aUsePromotePrice.BackColor = System.Drawing.SystemColors.Window;
			this.aUsePromotePrice.Location = new System.Drawing.Point(15, 297);
			this.aUsePromotePrice.Name = "aUsePromotePrice";
			this.aUsePromotePrice.Size = new System.Drawing.Size(172, 24);
			this.aUsePromotePrice.TabIndex = 8;
			this.aUsePromotePrice.Text = "使用推廣價生產租金";
			this.aUsePromotePrice.UseVisualStyleBackColor = false;
			// 
			// aUseCustomerAutoCode
			// 
			this.aUseCustomerAutoCode.AutoSize = true;
			this.aUseCustomerAutoCode.BackColor = System.Drawing.SystemColors.Window;
			this.aUseCustomerAutoCode.Location = new System.Drawing.Point(15, 33);
			this.aUseCustomerAutoCode.Name = "aUseCustomerAutoCode";
			this.aUseCustomerAutoCode.Size = new System.Drawing.Size(156, 24);
			this.aUseCustomerAutoCode.TabIndex = 0;
			this.aUseCustomerAutoCode.Text = "使用客戶自動編號";
			this.aUseCustomerAutoCode.UseVisualStyleBackColor = false;
			// 
			// aExtraInfo
			// 
			this.aExtraInfo.AutoSize = true;
			this.aExtraInfo.BackColor = System.Drawing.SystemColors.Window;
			this.aExtraInfo.Location = new System.Drawing.Point(15, 66);
			this.aExtraInfo.Name = "aExtraInfo";
			this.aExtraInfo.Size = new System.Drawing.Size(156, 24);
			this.aExtraInfo.TabIndex = 1;
			this.aExtraInfo.Text = "租約使用額外收費";
			this.aExtraInfo.UseVisualStyleBackColor = false;
			// 
			// aNoRentExpense
			// 
			this.aNoRentExpense.AutoSize = true;
			this.aNoRentExpense.BackColor = System.Drawing.SystemColors.Window;
			this.aNoRentExpense.Location = new System.Drawing.Point(15, 99);
			this.aNoRentExpense.Name = "aNoRentExpense";
			this.aNoRentExpense.Size = new System.Drawing.Size(140, 24);
			this.aNoRentExpense.TabIndex = 2;
			this.aNoRentExpense.Text = "不生產租金費用";
			this.aNoRentExpense.UseVisualStyleBackColor = false;
			// 
			// aNoDepositExpense
			// 
			this.aNoDepositExpense.AutoSize = true;
			this.aNoDepositExpense.BackColor = System.Drawing.SystemColors.Window;
			this.aNoDepositExpense.Location = new System.Drawing.Point(15, 132);
			this.aNoDepositExpense.Name = "aNoDepositExpense";
			this.aNoDepositExpense.Size = new System.Drawing.Size(140, 24);
			this.aNoDepositExpense.TabIndex = 3;
			this.aNoDepositExpense.Text = "不生產按金費用";
			this.aNoDepositExpense.UseVisualStyleBackColor = false;
			// 
			// aPaymentTypeMonthlyOnly
			// 
			this.aPaymentTypeMonthlyOnly.AutoSize = true;
			this.aPaymentTypeMonthlyOnly.BackColor = System.Drawing.SystemColors.Window;
			this.aPaymentTypeMonthlyOnly.Location = new System.Drawing.Point(15, 264);
			this.aPaymentTypeMonthlyOnly.Name = "aPaymentTypeMonthlyOnly";
			this.aPaymentTypeMonthlyOnly.Size = new System.Drawing.Size(108, 24);
			this.aPaymentTypeMonthlyOnly.TabIndex = 7;
			this.aPaymentTypeMonthlyOnly.Text = "只顯示月租";
			this.aPaymentTypeMonthlyOnly.UseVisualStyleBackColor = false;
			// 
			// aNoCardExpense
			// 
			this.aNoCardExpense.AutoSize = true;
			this.aNoCardExpense.BackColor = System.Drawing.SystemColors.Window;
			this.aNoCardExpense.Location = new System.Drawing.Point(15, 165);
			this.aNoCardExpense.Name = "aNoCardExpense";
			this.aNoCardExpense.Size = new System.Drawing.Size(156, 24);
			this.aNoCardExpense.TabIndex = 4;
			this.aNoCardExpense.Text = "不生產智能咭費用";
			this.aNoCardExpense.UseVisualStyleBackColor = false;
			// 
			// aUseFirstDay
			// 
			this.aUseFirstDay.AutoSize = true;
			this.aUseFirstDay.BackColor = System.Drawing.SystemColors.Window;
			this.aUseFirstDay.Location = new System.Drawing.Point(15, 198);
			this.aUseFirstDay.Name = "aUseFirstDay";
			this.aUseFirstDay.Size = new System.Drawing.Size(146, 24);
			this.aUseFirstDay.TabIndex = 5;
			this.aUseFirstDay.Text = "31 號生產新方法";
			this.aUseFirstDay.UseVisualStyleBackColor = false;
			this.aUseFirstDay.Visible = false;
			// 
			// aUseOwnerSign
			// 
			this.aUseOwnerSign.AutoSize = true;
			this.aUseOwnerSign.BackColor = System.Drawing.SystemColors.Window;
			this.aUseOwnerSign.Location = new System.Drawing.Point(15, 231);
			this.aUseOwnerSign.Name = "aUseOwnerSign";
			this.aUseOwnerSign.Size = new System.Drawing.Size(172, 24);
			this.aUseOwnerSign.TabIndex = 6;
			this.aUseOwnerSign.Text = "列印使用業主為簽名";
			this.aUseOwnerSign.UseVisualStyleBackColor = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.aUseSmallFont);
			this.groupBox4.Location = new System.Drawing.Point(577, 20);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(224, 125);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "列印租約借用書";
			// 
			// aUseSmallFont
			// 
			this.aUseSmallFont.AutoSize = true;
			this.aUseSmallFont.BackColor = System.Drawing.SystemColors.Window;
			this.aUseSmallFont.Location = new System.Drawing.Point(16, 33);
			this.aUseSmallFont.Name = "aUseSmallFont";
			this.aUseSmallFont.Size = new System.Drawing.Size(172, 24);
			this.aUseSmallFont.TabIndex = 0;
			this.aUseSmallFont.Text = "租約列印使用細字體";
			this.aUseSmallFont.UseVisualStyleBackColor = false;
			// 
			// label80
			// 
			this.label80.AutoSize = true;
			this.label80.Location = new System.Drawing.Point(28, 739);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(157, 20);
			this.label80.TabIndex = 47;
			this.label80.Text = "發票及收據列印方式:";
			// 
			// aInvoicePrintType
			// 
			this.aInvoicePrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aInvoicePrintType.FormattingEnabled = true;
			this.aInvoicePrintType.Items.AddRange(new object[] {
            "(舊方法) 列印發票及收據不顯示按金、智力測能咭",
            "列印發票及收據顯示所有資料",
            "按金、智力測能咭及按金的費用只在按金發票中列印"});
			this.aInvoicePrintType.Location = new System.Drawing.Point(191, 736);
			this.aInvoicePrintType.Name = "aInvoicePrintType";
			this.aInvoicePrintType.Size = new System.Drawing.Size(394, 28);
			this.aInvoicePrintType.TabIndex = 3;
			// 
			// aFloorPlanTabPage
			// 
			this.aFloorPlanTabPage.Controls.Add(this.aFloorplanShowSize);
			this.aFloorPlanTabPage.Controls.Add(this.aCellSeparatorPrint);
			this.aFloorPlanTabPage.Controls.Add(this.aCellSeparator);
			this.aFloorPlanTabPage.Controls.Add(this.label101);
			this.aFloorPlanTabPage.Controls.Add(this.label71);
			this.aFloorPlanTabPage.Controls.Add(this.aReserveBackColor);
			this.aFloorPlanTabPage.Controls.Add(this.label64);
			this.aFloorPlanTabPage.Controls.Add(this.aReserveForeColor);
			this.aFloorPlanTabPage.Controls.Add(this.label65);
			this.aFloorPlanTabPage.Controls.Add(this.label53);
			this.aFloorPlanTabPage.Controls.Add(this.aYearlyAccountDeposit);
			this.aFloorPlanTabPage.Controls.Add(this.label54);
			this.aFloorPlanTabPage.Controls.Add(this.label55);
			this.aFloorPlanTabPage.Controls.Add(this.aDailyAccountDeposit);
			this.aFloorPlanTabPage.Controls.Add(this.aMonthlyAccountDeposit);
			this.aFloorPlanTabPage.Controls.Add(this.label46);
			this.aFloorPlanTabPage.Controls.Add(this.aYearlyAccount);
			this.aFloorPlanTabPage.Controls.Add(this.aColorMainHeaderBack);
			this.aFloorPlanTabPage.Controls.Add(this.label43);
			this.aFloorPlanTabPage.Controls.Add(this.aColorMainHeaderFore);
			this.aFloorPlanTabPage.Controls.Add(this.aColorPaidRent);
			this.aFloorPlanTabPage.Controls.Add(this.aColorRent);
			this.aFloorPlanTabPage.Controls.Add(this.label42);
			this.aFloorPlanTabPage.Controls.Add(this.label41);
			this.aFloorPlanTabPage.Controls.Add(this.label40);
			this.aFloorPlanTabPage.Controls.Add(this.label44);
			this.aFloorPlanTabPage.Controls.Add(this.label45);
			this.aFloorPlanTabPage.Controls.Add(this.aDailyAccount);
			this.aFloorPlanTabPage.Controls.Add(this.aMonthlyAccount);
			this.aFloorPlanTabPage.Location = new System.Drawing.Point(4, 29);
			this.aFloorPlanTabPage.Name = "aFloorPlanTabPage";
			this.aFloorPlanTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aFloorPlanTabPage.Size = new System.Drawing.Size(911, 780);
			this.aFloorPlanTabPage.TabIndex = 8;
			this.aFloorPlanTabPage.Text = "租約平面圖設定";
			this.aFloorPlanTabPage.UseVisualStyleBackColor = true;
			// 
			// aFloorplanShowSize
			// 
			this.aFloorplanShowSize.AutoSize = true;
			this.aFloorplanShowSize.BackColor = System.Drawing.SystemColors.Window;
			this.aFloorplanShowSize.Location = new System.Drawing.Point(25, 357);
			this.aFloorplanShowSize.Name = "aFloorplanShowSize";
			this.aFloorplanShowSize.Size = new System.Drawing.Size(124, 24);
			this.aFloorplanShowSize.TabIndex = 78;
			this.aFloorplanShowSize.Text = "顯示尺寸資料";
			this.aFloorplanShowSize.UseVisualStyleBackColor = false;
			// 
			// aCellSeparatorPrint
			// 
			this.aCellSeparatorPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aCellSeparatorPrint.FormattingEnabled = true;
			this.aCellSeparatorPrint.Items.AddRange(new object[] {
            "format1",
            "format2",
            "format3",
            "format4",
            "custom"});
			this.aCellSeparatorPrint.Location = new System.Drawing.Point(168, 309);
			this.aCellSeparatorPrint.Name = "aCellSeparatorPrint";
			this.aCellSeparatorPrint.Size = new System.Drawing.Size(194, 28);
			this.aCellSeparatorPrint.TabIndex = 77;
			// 
			// aCellSeparator
			// 
			this.aCellSeparator.Location = new System.Drawing.Point(168, 268);
			this.aCellSeparator.Name = "aCellSeparator";
			this.aCellSeparator.Size = new System.Drawing.Size(169, 28);
			this.aCellSeparator.TabIndex = 75;
			// 
			// label101
			// 
			this.label101.AutoSize = true;
			this.label101.Location = new System.Drawing.Point(21, 312);
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size(141, 20);
			this.label101.TabIndex = 76;
			this.label101.Text = "分隔符號列印格式:";
			// 
			// label71
			// 
			this.label71.AutoSize = true;
			this.label71.Location = new System.Drawing.Point(21, 268);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(109, 20);
			this.label71.TabIndex = 76;
			this.label71.Text = "每格分隔符號:";
			// 
			// aReserveBackColor
			// 
			this.aReserveBackColor.EditValue = System.Drawing.Color.Empty;
			this.aReserveBackColor.Location = new System.Drawing.Point(465, 186);
			this.aReserveBackColor.Name = "aReserveBackColor";
			this.aReserveBackColor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aReserveBackColor.Properties.Appearance.Options.UseFont = true;
			this.aReserveBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aReserveBackColor.Size = new System.Drawing.Size(181, 26);
			this.aReserveBackColor.TabIndex = 72;
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point(347, 189);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(77, 20);
			this.label64.TabIndex = 74;
			this.label64.Text = "保留底色:";
			// 
			// aReserveForeColor
			// 
			this.aReserveForeColor.EditValue = System.Drawing.Color.Empty;
			this.aReserveForeColor.Location = new System.Drawing.Point(465, 154);
			this.aReserveForeColor.Name = "aReserveForeColor";
			this.aReserveForeColor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aReserveForeColor.Properties.Appearance.Options.UseFont = true;
			this.aReserveForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aReserveForeColor.Size = new System.Drawing.Size(181, 26);
			this.aReserveForeColor.TabIndex = 71;
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.Location = new System.Drawing.Point(347, 157);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(77, 20);
			this.label65.TabIndex = 73;
			this.label65.Text = "保留字色:";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(21, 225);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(77, 20);
			this.label53.TabIndex = 70;
			this.label53.Text = "年租按金:";
			// 
			// aYearlyAccountDeposit
			// 
			this.aYearlyAccountDeposit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aYearlyAccountDeposit.DropDownWidth = 320;
			this.aYearlyAccountDeposit.FormattingEnabled = true;
			this.aYearlyAccountDeposit.Location = new System.Drawing.Point(101, 221);
			this.aYearlyAccountDeposit.Name = "aYearlyAccountDeposit";
			this.aYearlyAccountDeposit.Size = new System.Drawing.Size(204, 28);
			this.aYearlyAccountDeposit.TabIndex = 5;
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(21, 156);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(77, 20);
			this.label54.TabIndex = 67;
			this.label54.Text = "日租按金:";
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(21, 191);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(77, 20);
			this.label55.TabIndex = 68;
			this.label55.Text = "月租按金:";
			// 
			// aDailyAccountDeposit
			// 
			this.aDailyAccountDeposit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aDailyAccountDeposit.DropDownWidth = 320;
			this.aDailyAccountDeposit.FormattingEnabled = true;
			this.aDailyAccountDeposit.Location = new System.Drawing.Point(101, 152);
			this.aDailyAccountDeposit.Name = "aDailyAccountDeposit";
			this.aDailyAccountDeposit.Size = new System.Drawing.Size(204, 28);
			this.aDailyAccountDeposit.TabIndex = 3;
			// 
			// aMonthlyAccountDeposit
			// 
			this.aMonthlyAccountDeposit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aMonthlyAccountDeposit.DropDownWidth = 320;
			this.aMonthlyAccountDeposit.FormattingEnabled = true;
			this.aMonthlyAccountDeposit.Location = new System.Drawing.Point(101, 187);
			this.aMonthlyAccountDeposit.Name = "aMonthlyAccountDeposit";
			this.aMonthlyAccountDeposit.Size = new System.Drawing.Size(204, 28);
			this.aMonthlyAccountDeposit.TabIndex = 4;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(21, 92);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(77, 20);
			this.label46.TabIndex = 64;
			this.label46.Text = "年租租金:";
			// 
			// aYearlyAccount
			// 
			this.aYearlyAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aYearlyAccount.DropDownWidth = 320;
			this.aYearlyAccount.FormattingEnabled = true;
			this.aYearlyAccount.Location = new System.Drawing.Point(101, 88);
			this.aYearlyAccount.Name = "aYearlyAccount";
			this.aYearlyAccount.Size = new System.Drawing.Size(204, 28);
			this.aYearlyAccount.TabIndex = 2;
			// 
			// aColorMainHeaderBack
			// 
			this.aColorMainHeaderBack.EditValue = System.Drawing.Color.Empty;
			this.aColorMainHeaderBack.Location = new System.Drawing.Point(465, 115);
			this.aColorMainHeaderBack.Name = "aColorMainHeaderBack";
			this.aColorMainHeaderBack.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aColorMainHeaderBack.Properties.Appearance.Options.UseFont = true;
			this.aColorMainHeaderBack.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aColorMainHeaderBack.Size = new System.Drawing.Size(181, 26);
			this.aColorMainHeaderBack.TabIndex = 9;
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(347, 118);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(109, 20);
			this.label43.TabIndex = 62;
			this.label43.Text = "格位標題底色:";
			// 
			// aColorMainHeaderFore
			// 
			this.aColorMainHeaderFore.EditValue = System.Drawing.Color.Empty;
			this.aColorMainHeaderFore.Location = new System.Drawing.Point(465, 83);
			this.aColorMainHeaderFore.Name = "aColorMainHeaderFore";
			this.aColorMainHeaderFore.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aColorMainHeaderFore.Properties.Appearance.Options.UseFont = true;
			this.aColorMainHeaderFore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aColorMainHeaderFore.Size = new System.Drawing.Size(181, 26);
			this.aColorMainHeaderFore.TabIndex = 8;
			// 
			// aColorPaidRent
			// 
			this.aColorPaidRent.EditValue = System.Drawing.Color.Empty;
			this.aColorPaidRent.Location = new System.Drawing.Point(465, 51);
			this.aColorPaidRent.Name = "aColorPaidRent";
			this.aColorPaidRent.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aColorPaidRent.Properties.Appearance.Options.UseFont = true;
			this.aColorPaidRent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aColorPaidRent.Size = new System.Drawing.Size(181, 26);
			this.aColorPaidRent.TabIndex = 7;
			// 
			// aColorRent
			// 
			this.aColorRent.EditValue = System.Drawing.Color.Empty;
			this.aColorRent.Location = new System.Drawing.Point(465, 19);
			this.aColorRent.Name = "aColorRent";
			this.aColorRent.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aColorRent.Properties.Appearance.Options.UseFont = true;
			this.aColorRent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aColorRent.Size = new System.Drawing.Size(181, 26);
			this.aColorRent.TabIndex = 6;
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(347, 86);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(109, 20);
			this.label42.TabIndex = 61;
			this.label42.Text = "格位標題字色:";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(347, 54);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(61, 20);
			this.label41.TabIndex = 60;
			this.label41.Text = "已收款:";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(347, 22);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(45, 20);
			this.label40.TabIndex = 58;
			this.label40.Text = "已租:";
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(21, 23);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(77, 20);
			this.label44.TabIndex = 31;
			this.label44.Text = "日租租金:";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(21, 58);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(77, 20);
			this.label45.TabIndex = 32;
			this.label45.Text = "月租租金:";
			// 
			// aDailyAccount
			// 
			this.aDailyAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aDailyAccount.DropDownWidth = 320;
			this.aDailyAccount.FormattingEnabled = true;
			this.aDailyAccount.Location = new System.Drawing.Point(101, 19);
			this.aDailyAccount.Name = "aDailyAccount";
			this.aDailyAccount.Size = new System.Drawing.Size(204, 28);
			this.aDailyAccount.TabIndex = 0;
			// 
			// aMonthlyAccount
			// 
			this.aMonthlyAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aMonthlyAccount.DropDownWidth = 320;
			this.aMonthlyAccount.FormattingEnabled = true;
			this.aMonthlyAccount.Location = new System.Drawing.Point(101, 54);
			this.aMonthlyAccount.Name = "aMonthlyAccount";
			this.aMonthlyAccount.Size = new System.Drawing.Size(204, 28);
			this.aMonthlyAccount.TabIndex = 1;
			// 
			// aContractReportTabPage
			// 
			this.aContractReportTabPage.Controls.Add(this.label113);
			this.aContractReportTabPage.Controls.Add(this.label114);
			this.aContractReportTabPage.Controls.Add(this.label115);
			this.aContractReportTabPage.Controls.Add(this.label116);
			this.aContractReportTabPage.Controls.Add(this.aFooterSignLine4);
			this.aContractReportTabPage.Controls.Add(this.aFooterSignLine3);
			this.aContractReportTabPage.Controls.Add(this.aFooterSignLine1);
			this.aContractReportTabPage.Controls.Add(this.aFooterSignLine2);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomEnabled);
			this.aContractReportTabPage.Controls.Add(this.label107);
			this.aContractReportTabPage.Controls.Add(this.label109);
			this.aContractReportTabPage.Controls.Add(this.label108);
			this.aContractReportTabPage.Controls.Add(this.label106);
			this.aContractReportTabPage.Controls.Add(this.label105);
			this.aContractReportTabPage.Controls.Add(this.label104);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomAgree);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomPersonName);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomPersonInfo);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomPersonNo);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomHeader2);
			this.aContractReportTabPage.Controls.Add(this.aPrintContractCustomHeader1);
			this.aContractReportTabPage.Controls.Add(this.aContractFileSize);
			this.aContractReportTabPage.Controls.Add(this.aContractFileFilter);
			this.aContractReportTabPage.Controls.Add(this.label100);
			this.aContractReportTabPage.Controls.Add(this.label99);
			this.aContractReportTabPage.Controls.Add(this.label81);
			this.aContractReportTabPage.Controls.Add(this.aContractSign2);
			this.aContractReportTabPage.Controls.Add(this.aContractSign1);
			this.aContractReportTabPage.Controls.Add(this.label79);
			this.aContractReportTabPage.Controls.Add(this.label68);
			this.aContractReportTabPage.Controls.Add(this.aContractTab);
			this.aContractReportTabPage.Controls.Add(this.aPrintingRemarkTab);
			this.aContractReportTabPage.Controls.Add(this.aContractRightFooter);
			this.aContractReportTabPage.Controls.Add(this.aContractLeftFooter);
			this.aContractReportTabPage.Controls.Add(this.label57);
			this.aContractReportTabPage.Controls.Add(this.label56);
			this.aContractReportTabPage.Controls.Add(this.aContractBank2);
			this.aContractReportTabPage.Controls.Add(this.aContractBank1);
			this.aContractReportTabPage.Controls.Add(this.label50);
			this.aContractReportTabPage.Controls.Add(this.aContractAccount2);
			this.aContractReportTabPage.Controls.Add(this.aContractAccount1);
			this.aContractReportTabPage.Controls.Add(this.label52);
			this.aContractReportTabPage.Controls.Add(this.label49);
			this.aContractReportTabPage.Controls.Add(this.aContractPayable2);
			this.aContractReportTabPage.Controls.Add(this.label51);
			this.aContractReportTabPage.Controls.Add(this.aContractPayable1);
			this.aContractReportTabPage.Controls.Add(this.label48);
			this.aContractReportTabPage.Controls.Add(this.label47);
			this.aContractReportTabPage.Location = new System.Drawing.Point(4, 29);
			this.aContractReportTabPage.Name = "aContractReportTabPage";
			this.aContractReportTabPage.Size = new System.Drawing.Size(911, 780);
			this.aContractReportTabPage.TabIndex = 9;
			this.aContractReportTabPage.Text = "借用書設定";
			this.aContractReportTabPage.UseVisualStyleBackColor = true;
			this.aContractReportTabPage.Click += new System.EventHandler(this.aContractReportTabPage_Click);
			// 
			// label113
			// 
			this.label113.AutoSize = true;
			this.label113.Location = new System.Drawing.Point(15, 703);
			this.label113.Name = "label113";
			this.label113.Size = new System.Drawing.Size(82, 20);
			this.label113.TabIndex = 33;
			this.label113.Text = "頁底簽名4";
			// 
			// label114
			// 
			this.label114.AutoSize = true;
			this.label114.Location = new System.Drawing.Point(15, 671);
			this.label114.Name = "label114";
			this.label114.Size = new System.Drawing.Size(82, 20);
			this.label114.TabIndex = 34;
			this.label114.Text = "頁底簽名3";
			// 
			// label115
			// 
			this.label115.AutoSize = true;
			this.label115.Location = new System.Drawing.Point(15, 607);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(82, 20);
			this.label115.TabIndex = 35;
			this.label115.Text = "頁底簽名1";
			// 
			// label116
			// 
			this.label116.AutoSize = true;
			this.label116.Location = new System.Drawing.Point(15, 639);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(82, 20);
			this.label116.TabIndex = 36;
			this.label116.Text = "頁底簽名2";
			// 
			// aFooterSignLine4
			// 
			this.aFooterSignLine4.Location = new System.Drawing.Point(117, 700);
			this.aFooterSignLine4.Name = "aFooterSignLine4";
			this.aFooterSignLine4.Size = new System.Drawing.Size(414, 28);
			this.aFooterSignLine4.TabIndex = 31;
			// 
			// aFooterSignLine3
			// 
			this.aFooterSignLine3.Location = new System.Drawing.Point(117, 668);
			this.aFooterSignLine3.Name = "aFooterSignLine3";
			this.aFooterSignLine3.Size = new System.Drawing.Size(414, 28);
			this.aFooterSignLine3.TabIndex = 31;
			// 
			// aFooterSignLine1
			// 
			this.aFooterSignLine1.Location = new System.Drawing.Point(117, 604);
			this.aFooterSignLine1.Name = "aFooterSignLine1";
			this.aFooterSignLine1.Size = new System.Drawing.Size(414, 28);
			this.aFooterSignLine1.TabIndex = 31;
			// 
			// aFooterSignLine2
			// 
			this.aFooterSignLine2.Location = new System.Drawing.Point(117, 636);
			this.aFooterSignLine2.Name = "aFooterSignLine2";
			this.aFooterSignLine2.Size = new System.Drawing.Size(414, 28);
			this.aFooterSignLine2.TabIndex = 31;
			// 
			// aPrintContractCustomEnabled
			// 
			this.aPrintContractCustomEnabled.AutoSize = true;
			this.aPrintContractCustomEnabled.BackColor = System.Drawing.SystemColors.Window;
			this.aPrintContractCustomEnabled.Location = new System.Drawing.Point(551, 346);
			this.aPrintContractCustomEnabled.Name = "aPrintContractCustomEnabled";
			this.aPrintContractCustomEnabled.Size = new System.Drawing.Size(124, 24);
			this.aPrintContractCustomEnabled.TabIndex = 28;
			this.aPrintContractCustomEnabled.Text = "自訂列印項目";
			this.aPrintContractCustomEnabled.UseVisualStyleBackColor = false;
			this.aPrintContractCustomEnabled.CheckedChanged += new System.EventHandler(this.aPrintContractCustomEnabled_CheckedChanged);
			// 
			// label107
			// 
			this.label107.AutoSize = true;
			this.label107.Location = new System.Drawing.Point(547, 543);
			this.label107.Name = "label107";
			this.label107.Size = new System.Drawing.Size(89, 20);
			this.label107.TabIndex = 27;
			this.label107.Text = "借用書編號";
			// 
			// label109
			// 
			this.label109.AutoSize = true;
			this.label109.Location = new System.Drawing.Point(547, 511);
			this.label109.Name = "label109";
			this.label109.Size = new System.Drawing.Size(89, 20);
			this.label109.TabIndex = 27;
			this.label109.Text = "借用人名稱";
			// 
			// label108
			// 
			this.label108.AutoSize = true;
			this.label108.Location = new System.Drawing.Point(547, 447);
			this.label108.Name = "label108";
			this.label108.Size = new System.Drawing.Size(89, 20);
			this.label108.TabIndex = 27;
			this.label108.Text = "借用人資料";
			// 
			// label106
			// 
			this.label106.AutoSize = true;
			this.label106.Location = new System.Drawing.Point(547, 479);
			this.label106.Name = "label106";
			this.label106.Size = new System.Drawing.Size(89, 20);
			this.label106.TabIndex = 27;
			this.label106.Text = "借用人編號";
			// 
			// label105
			// 
			this.label105.AutoSize = true;
			this.label105.Location = new System.Drawing.Point(547, 413);
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size(50, 20);
			this.label105.TabIndex = 27;
			this.label105.Text = "標題2";
			// 
			// label104
			// 
			this.label104.AutoSize = true;
			this.label104.Location = new System.Drawing.Point(547, 379);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(50, 20);
			this.label104.TabIndex = 27;
			this.label104.Text = "標題1";
			// 
			// aPrintContractCustomAgree
			// 
			this.aPrintContractCustomAgree.Enabled = false;
			this.aPrintContractCustomAgree.Location = new System.Drawing.Point(642, 540);
			this.aPrintContractCustomAgree.Name = "aPrintContractCustomAgree";
			this.aPrintContractCustomAgree.Size = new System.Drawing.Size(251, 28);
			this.aPrintContractCustomAgree.TabIndex = 26;
			// 
			// aPrintContractCustomPersonName
			// 
			this.aPrintContractCustomPersonName.Enabled = false;
			this.aPrintContractCustomPersonName.Location = new System.Drawing.Point(642, 508);
			this.aPrintContractCustomPersonName.Name = "aPrintContractCustomPersonName";
			this.aPrintContractCustomPersonName.Size = new System.Drawing.Size(251, 28);
			this.aPrintContractCustomPersonName.TabIndex = 26;
			// 
			// aPrintContractCustomPersonInfo
			// 
			this.aPrintContractCustomPersonInfo.Enabled = false;
			this.aPrintContractCustomPersonInfo.Location = new System.Drawing.Point(642, 444);
			this.aPrintContractCustomPersonInfo.Name = "aPrintContractCustomPersonInfo";
			this.aPrintContractCustomPersonInfo.Size = new System.Drawing.Size(251, 28);
			this.aPrintContractCustomPersonInfo.TabIndex = 26;
			// 
			// aPrintContractCustomPersonNo
			// 
			this.aPrintContractCustomPersonNo.Enabled = false;
			this.aPrintContractCustomPersonNo.Location = new System.Drawing.Point(642, 476);
			this.aPrintContractCustomPersonNo.Name = "aPrintContractCustomPersonNo";
			this.aPrintContractCustomPersonNo.Size = new System.Drawing.Size(251, 28);
			this.aPrintContractCustomPersonNo.TabIndex = 26;
			// 
			// aPrintContractCustomHeader2
			// 
			this.aPrintContractCustomHeader2.Enabled = false;
			this.aPrintContractCustomHeader2.Location = new System.Drawing.Point(613, 410);
			this.aPrintContractCustomHeader2.Name = "aPrintContractCustomHeader2";
			this.aPrintContractCustomHeader2.Size = new System.Drawing.Size(280, 28);
			this.aPrintContractCustomHeader2.TabIndex = 26;
			// 
			// aPrintContractCustomHeader1
			// 
			this.aPrintContractCustomHeader1.Enabled = false;
			this.aPrintContractCustomHeader1.Location = new System.Drawing.Point(613, 376);
			this.aPrintContractCustomHeader1.Name = "aPrintContractCustomHeader1";
			this.aPrintContractCustomHeader1.Size = new System.Drawing.Size(280, 28);
			this.aPrintContractCustomHeader1.TabIndex = 24;
			// 
			// aContractFileSize
			// 
			this.aContractFileSize.AllowDecimal = false;
			this.aContractFileSize.AllowEmpty = false;
			this.aContractFileSize.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aContractFileSize.Location = new System.Drawing.Point(723, 731);
			this.aContractFileSize.Name = "aContractFileSize";
			this.aContractFileSize.Size = new System.Drawing.Size(40, 28);
			this.aContractFileSize.TabIndex = 25;
			this.aContractFileSize.Text = "0";
			this.aContractFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// aContractFileFilter
			// 
			this.aContractFileFilter.Location = new System.Drawing.Point(117, 731);
			this.aContractFileFilter.Name = "aContractFileFilter";
			this.aContractFileFilter.Size = new System.Drawing.Size(521, 28);
			this.aContractFileFilter.TabIndex = 23;
			// 
			// label100
			// 
			this.label100.AutoSize = true;
			this.label100.Location = new System.Drawing.Point(769, 735);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(34, 20);
			this.label100.TabIndex = 24;
			this.label100.Text = "MB";
			// 
			// label99
			// 
			this.label99.AutoSize = true;
			this.label99.Location = new System.Drawing.Point(644, 735);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(77, 20);
			this.label99.TabIndex = 24;
			this.label99.Text = "檔案大小:";
			// 
			// label81
			// 
			this.label81.AutoSize = true;
			this.label81.Location = new System.Drawing.Point(15, 735);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(77, 20);
			this.label81.TabIndex = 24;
			this.label81.Text = "檔案過濾:";
			// 
			// aContractSign2
			// 
			this.aContractSign2.Location = new System.Drawing.Point(377, 152);
			this.aContractSign2.Name = "aContractSign2";
			this.aContractSign2.Size = new System.Drawing.Size(264, 28);
			this.aContractSign2.TabIndex = 7;
			// 
			// aContractSign1
			// 
			this.aContractSign1.Location = new System.Drawing.Point(113, 152);
			this.aContractSign1.Name = "aContractSign1";
			this.aContractSign1.Size = new System.Drawing.Size(249, 28);
			this.aContractSign1.TabIndex = 6;
			// 
			// label79
			// 
			this.label79.AutoSize = true;
			this.label79.Location = new System.Drawing.Point(15, 160);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(45, 20);
			this.label79.TabIndex = 22;
			this.label79.Text = "簽名:";
			// 
			// label68
			// 
			this.label68.AutoSize = true;
			this.label68.Location = new System.Drawing.Point(15, 469);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(61, 20);
			this.label68.TabIndex = 19;
			this.label68.Text = "借用書:";
			// 
			// aContractTab
			// 
			this.aContractTab.Controls.Add(this.aContractExpTabPage1);
			this.aContractTab.Controls.Add(this.aContractExpTabPage2);
			this.aContractTab.Controls.Add(this.aContractDepTabPage1);
			this.aContractTab.Controls.Add(this.aContractDepTabPage2);
			this.aContractTab.Controls.Add(this.aContractAgreeTabPage1);
			this.aContractTab.Controls.Add(this.aContractAgreeTabPage2);
			this.aContractTab.Location = new System.Drawing.Point(113, 469);
			this.aContractTab.Name = "aContractTab";
			this.aContractTab.SelectedIndex = 0;
			this.aContractTab.Size = new System.Drawing.Size(422, 133);
			this.aContractTab.TabIndex = 11;
			// 
			// aContractExpTabPage1
			// 
			this.aContractExpTabPage1.Controls.Add(this.aContractExp1);
			this.aContractExpTabPage1.Location = new System.Drawing.Point(4, 29);
			this.aContractExpTabPage1.Name = "aContractExpTabPage1";
			this.aContractExpTabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.aContractExpTabPage1.Size = new System.Drawing.Size(414, 100);
			this.aContractExpTabPage1.TabIndex = 0;
			this.aContractExpTabPage1.Text = "費用1";
			this.aContractExpTabPage1.UseVisualStyleBackColor = true;
			// 
			// aContractExp1
			// 
			this.aContractExp1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractExp1.Location = new System.Drawing.Point(3, 3);
			this.aContractExp1.Multiline = true;
			this.aContractExp1.Name = "aContractExp1";
			this.aContractExp1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractExp1.Size = new System.Drawing.Size(408, 94);
			this.aContractExp1.TabIndex = 7;
			this.aContractExp1.WordWrap = false;
			// 
			// aContractExpTabPage2
			// 
			this.aContractExpTabPage2.Controls.Add(this.aContractExp2);
			this.aContractExpTabPage2.Location = new System.Drawing.Point(4, 29);
			this.aContractExpTabPage2.Name = "aContractExpTabPage2";
			this.aContractExpTabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.aContractExpTabPage2.Size = new System.Drawing.Size(414, 100);
			this.aContractExpTabPage2.TabIndex = 1;
			this.aContractExpTabPage2.Text = "費用2";
			this.aContractExpTabPage2.UseVisualStyleBackColor = true;
			// 
			// aContractExp2
			// 
			this.aContractExp2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractExp2.Location = new System.Drawing.Point(3, 3);
			this.aContractExp2.Multiline = true;
			this.aContractExp2.Name = "aContractExp2";
			this.aContractExp2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractExp2.Size = new System.Drawing.Size(408, 94);
			this.aContractExp2.TabIndex = 8;
			this.aContractExp2.WordWrap = false;
			// 
			// aContractDepTabPage1
			// 
			this.aContractDepTabPage1.Controls.Add(this.aContractDep1);
			this.aContractDepTabPage1.Location = new System.Drawing.Point(4, 29);
			this.aContractDepTabPage1.Name = "aContractDepTabPage1";
			this.aContractDepTabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.aContractDepTabPage1.Size = new System.Drawing.Size(414, 100);
			this.aContractDepTabPage1.TabIndex = 2;
			this.aContractDepTabPage1.Text = "按金1";
			this.aContractDepTabPage1.UseVisualStyleBackColor = true;
			// 
			// aContractDep1
			// 
			this.aContractDep1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractDep1.Location = new System.Drawing.Point(3, 3);
			this.aContractDep1.Multiline = true;
			this.aContractDep1.Name = "aContractDep1";
			this.aContractDep1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractDep1.Size = new System.Drawing.Size(408, 94);
			this.aContractDep1.TabIndex = 8;
			this.aContractDep1.WordWrap = false;
			// 
			// aContractDepTabPage2
			// 
			this.aContractDepTabPage2.Controls.Add(this.aContractDep2);
			this.aContractDepTabPage2.Location = new System.Drawing.Point(4, 29);
			this.aContractDepTabPage2.Name = "aContractDepTabPage2";
			this.aContractDepTabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.aContractDepTabPage2.Size = new System.Drawing.Size(414, 100);
			this.aContractDepTabPage2.TabIndex = 3;
			this.aContractDepTabPage2.Text = "按金2";
			this.aContractDepTabPage2.UseVisualStyleBackColor = true;
			// 
			// aContractDep2
			// 
			this.aContractDep2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractDep2.Location = new System.Drawing.Point(3, 3);
			this.aContractDep2.Multiline = true;
			this.aContractDep2.Name = "aContractDep2";
			this.aContractDep2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractDep2.Size = new System.Drawing.Size(408, 94);
			this.aContractDep2.TabIndex = 8;
			this.aContractDep2.WordWrap = false;
			// 
			// aContractAgreeTabPage1
			// 
			this.aContractAgreeTabPage1.Controls.Add(this.aContractAgree1);
			this.aContractAgreeTabPage1.Location = new System.Drawing.Point(4, 29);
			this.aContractAgreeTabPage1.Name = "aContractAgreeTabPage1";
			this.aContractAgreeTabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.aContractAgreeTabPage1.Size = new System.Drawing.Size(414, 100);
			this.aContractAgreeTabPage1.TabIndex = 4;
			this.aContractAgreeTabPage1.Text = "同意1";
			this.aContractAgreeTabPage1.UseVisualStyleBackColor = true;
			// 
			// aContractAgree1
			// 
			this.aContractAgree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractAgree1.Location = new System.Drawing.Point(3, 3);
			this.aContractAgree1.Multiline = true;
			this.aContractAgree1.Name = "aContractAgree1";
			this.aContractAgree1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractAgree1.Size = new System.Drawing.Size(408, 94);
			this.aContractAgree1.TabIndex = 8;
			this.aContractAgree1.WordWrap = false;
			// 
			// aContractAgreeTabPage2
			// 
			this.aContractAgreeTabPage2.Controls.Add(this.aContractAgree2);
			this.aContractAgreeTabPage2.Location = new System.Drawing.Point(4, 29);
			this.aContractAgreeTabPage2.Name = "aContractAgreeTabPage2";
			this.aContractAgreeTabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.aContractAgreeTabPage2.Size = new System.Drawing.Size(414, 100);
			this.aContractAgreeTabPage2.TabIndex = 5;
			this.aContractAgreeTabPage2.Text = "同意2";
			this.aContractAgreeTabPage2.UseVisualStyleBackColor = true;
			// 
			// aContractAgree2
			// 
			this.aContractAgree2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractAgree2.Location = new System.Drawing.Point(3, 3);
			this.aContractAgree2.Multiline = true;
			this.aContractAgree2.Name = "aContractAgree2";
			this.aContractAgree2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractAgree2.Size = new System.Drawing.Size(408, 94);
			this.aContractAgree2.TabIndex = 9;
			this.aContractAgree2.WordWrap = false;
			// 
			// aPrintingRemarkTab
			// 
			this.aPrintingRemarkTab.Controls.Add(this.aPrintingRemarkContractTab);
			this.aPrintingRemarkTab.Controls.Add(this.aPrintingRemarkInvoiceTab);
			this.aPrintingRemarkTab.Controls.Add(this.aPrintingFooterInvoiceTab);
			this.aPrintingRemarkTab.Controls.Add(this.aPrintingRemarkDepositTab);
			this.aPrintingRemarkTab.Controls.Add(this.aContractFooterNoteTab);
			this.aPrintingRemarkTab.Controls.Add(this.aReceptCompanyNameTabPage);
			this.aPrintingRemarkTab.Controls.Add(this.aPrintingRemarkInvoiceTotalTab);
			this.aPrintingRemarkTab.Location = new System.Drawing.Point(113, 194);
			this.aPrintingRemarkTab.Name = "aPrintingRemarkTab";
			this.aPrintingRemarkTab.SelectedIndex = 0;
			this.aPrintingRemarkTab.Size = new System.Drawing.Size(780, 144);
			this.aPrintingRemarkTab.TabIndex = 8;
			// 
			// aPrintingRemarkContractTab
			// 
			this.aPrintingRemarkContractTab.Controls.Add(this.aContractRemark);
			this.aPrintingRemarkContractTab.Location = new System.Drawing.Point(4, 29);
			this.aPrintingRemarkContractTab.Name = "aPrintingRemarkContractTab";
			this.aPrintingRemarkContractTab.Padding = new System.Windows.Forms.Padding(3);
			this.aPrintingRemarkContractTab.Size = new System.Drawing.Size(772, 111);
			this.aPrintingRemarkContractTab.TabIndex = 0;
			this.aPrintingRemarkContractTab.Text = "借用書";
			this.aPrintingRemarkContractTab.UseVisualStyleBackColor = true;
			// 
			// aContractRemark
			// 
			this.aContractRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aContractRemark.Location = new System.Drawing.Point(3, 3);
			this.aContractRemark.Multiline = true;
			this.aContractRemark.Name = "aContractRemark";
			this.aContractRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractRemark.Size = new System.Drawing.Size(766, 105);
			this.aContractRemark.TabIndex = 6;
			this.aContractRemark.WordWrap = false;
			// 
			// aPrintingRemarkInvoiceTab
			// 
			this.aPrintingRemarkInvoiceTab.Controls.Add(this.aInvoiceRemark);
			this.aPrintingRemarkInvoiceTab.Location = new System.Drawing.Point(4, 29);
			this.aPrintingRemarkInvoiceTab.Name = "aPrintingRemarkInvoiceTab";
			this.aPrintingRemarkInvoiceTab.Padding = new System.Windows.Forms.Padding(3);
			this.aPrintingRemarkInvoiceTab.Size = new System.Drawing.Size(772, 111);
			this.aPrintingRemarkInvoiceTab.TabIndex = 1;
			this.aPrintingRemarkInvoiceTab.Text = "發票";
			this.aPrintingRemarkInvoiceTab.UseVisualStyleBackColor = true;
			// 
			// aInvoiceRemark
			// 
			this.aInvoiceRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aInvoiceRemark.Location = new System.Drawing.Point(3, 3);
			this.aInvoiceRemark.Multiline = true;
			this.aInvoiceRemark.Name = "aInvoiceRemark";
			this.aInvoiceRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aInvoiceRemark.Size = new System.Drawing.Size(766, 105);
			this.aInvoiceRemark.TabIndex = 7;
			this.aInvoiceRemark.WordWrap = false;
			// 
			// aPrintingFooterInvoiceTab
			// 
			this.aPrintingFooterInvoiceTab.Controls.Add(this.aInvoiceFooter);
			this.aPrintingFooterInvoiceTab.Location = new System.Drawing.Point(4, 29);
			this.aPrintingFooterInvoiceTab.Name = "aPrintingFooterInvoiceTab";
			this.aPrintingFooterInvoiceTab.Size = new System.Drawing.Size(772, 111);
			this.aPrintingFooterInvoiceTab.TabIndex = 5;
			this.aPrintingFooterInvoiceTab.Text = "發票頁底";
			this.aPrintingFooterInvoiceTab.UseVisualStyleBackColor = true;
			// 
			// aInvoiceFooter
			// 
			this.aInvoiceFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aInvoiceFooter.Location = new System.Drawing.Point(0, 0);
			this.aInvoiceFooter.Multiline = true;
			this.aInvoiceFooter.Name = "aInvoiceFooter";
			this.aInvoiceFooter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aInvoiceFooter.Size = new System.Drawing.Size(772, 111);
			this.aInvoiceFooter.TabIndex = 8;
			this.aInvoiceFooter.WordWrap = false;
			// 
			// aPrintingRemarkDepositTab
			// 
			this.aPrintingRemarkDepositTab.Controls.Add(this.aDepositRemark);
			this.aPrintingRemarkDepositTab.Location = new System.Drawing.Point(4, 29);
			this.aPrintingRemarkDepositTab.Name = "aPrintingRemarkDepositTab";
			this.aPrintingRemarkDepositTab.Size = new System.Drawing.Size(772, 111);
			this.aPrintingRemarkDepositTab.TabIndex = 2;
			this.aPrintingRemarkDepositTab.Text = "按金發票";
			this.aPrintingRemarkDepositTab.UseVisualStyleBackColor = true;
			// 
			// aDepositRemark
			// 
			this.aDepositRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aDepositRemark.Location = new System.Drawing.Point(0, 0);
			this.aDepositRemark.Multiline = true;
			this.aDepositRemark.Name = "aDepositRemark";
			this.aDepositRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aDepositRemark.Size = new System.Drawing.Size(772, 111);
			this.aDepositRemark.TabIndex = 7;
			this.aDepositRemark.WordWrap = false;
			// 
			// aContractFooterNoteTab
			// 
			this.aContractFooterNoteTab.Controls.Add(this.aContractFooterNote3);
			this.aContractFooterNoteTab.Controls.Add(this.aContractFooterNote2);
			this.aContractFooterNoteTab.Controls.Add(this.aContractFooterNote);
			this.aContractFooterNoteTab.Location = new System.Drawing.Point(4, 29);
			this.aContractFooterNoteTab.Name = "aContractFooterNoteTab";
			this.aContractFooterNoteTab.Padding = new System.Windows.Forms.Padding(3);
			this.aContractFooterNoteTab.Size = new System.Drawing.Size(772, 111);
			this.aContractFooterNoteTab.TabIndex = 3;
			this.aContractFooterNoteTab.Text = "借用書頁底備註";
			this.aContractFooterNoteTab.UseVisualStyleBackColor = true;
			// 
			// aContractFooterNote3
			// 
			this.aContractFooterNote3.Dock = System.Windows.Forms.DockStyle.Left;
			this.aContractFooterNote3.Location = new System.Drawing.Point(419, 3);
			this.aContractFooterNote3.Multiline = true;
			this.aContractFooterNote3.Name = "aContractFooterNote3";
			this.aContractFooterNote3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractFooterNote3.Size = new System.Drawing.Size(208, 105);
			this.aContractFooterNote3.TabIndex = 9;
			this.aContractFooterNote3.WordWrap = false;
			// 
			// aContractFooterNote2
			// 
			this.aContractFooterNote2.Dock = System.Windows.Forms.DockStyle.Left;
			this.aContractFooterNote2.Location = new System.Drawing.Point(211, 3);
			this.aContractFooterNote2.Multiline = true;
			this.aContractFooterNote2.Name = "aContractFooterNote2";
			this.aContractFooterNote2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractFooterNote2.Size = new System.Drawing.Size(208, 105);
			this.aContractFooterNote2.TabIndex = 8;
			this.aContractFooterNote2.WordWrap = false;
			// 
			// aContractFooterNote
			// 
			this.aContractFooterNote.Dock = System.Windows.Forms.DockStyle.Left;
			this.aContractFooterNote.Location = new System.Drawing.Point(3, 3);
			this.aContractFooterNote.Multiline = true;
			this.aContractFooterNote.Name = "aContractFooterNote";
			this.aContractFooterNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractFooterNote.Size = new System.Drawing.Size(208, 105);
			this.aContractFooterNote.TabIndex = 7;
			this.aContractFooterNote.WordWrap = false;
			// 
			// aReceptCompanyNameTabPage
			// 
			this.aReceptCompanyNameTabPage.Controls.Add(this.aReceptCompanyName);
			this.aReceptCompanyNameTabPage.Location = new System.Drawing.Point(4, 29);
			this.aReceptCompanyNameTabPage.Name = "aReceptCompanyNameTabPage";
			this.aReceptCompanyNameTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aReceptCompanyNameTabPage.Size = new System.Drawing.Size(772, 111);
			this.aReceptCompanyNameTabPage.TabIndex = 4;
			this.aReceptCompanyNameTabPage.Text = "收據及借用書公司名稱";
			this.aReceptCompanyNameTabPage.UseVisualStyleBackColor = true;
			// 
			// aReceptCompanyName
			// 
			this.aReceptCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aReceptCompanyName.Location = new System.Drawing.Point(3, 3);
			this.aReceptCompanyName.Multiline = true;
			this.aReceptCompanyName.Name = "aReceptCompanyName";
			this.aReceptCompanyName.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aReceptCompanyName.Size = new System.Drawing.Size(766, 105);
			this.aReceptCompanyName.TabIndex = 7;
			this.aReceptCompanyName.WordWrap = false;
			// 
			// aPrintingRemarkInvoiceTotalTab
			// 
			this.aPrintingRemarkInvoiceTotalTab.Controls.Add(this.aInvoiceTotalRemark);
			this.aPrintingRemarkInvoiceTotalTab.Location = new System.Drawing.Point(4, 29);
			this.aPrintingRemarkInvoiceTotalTab.Name = "aPrintingRemarkInvoiceTotalTab";
			this.aPrintingRemarkInvoiceTotalTab.Padding = new System.Windows.Forms.Padding(3);
			this.aPrintingRemarkInvoiceTotalTab.Size = new System.Drawing.Size(772, 111);
			this.aPrintingRemarkInvoiceTotalTab.TabIndex = 6;
			this.aPrintingRemarkInvoiceTotalTab.Text = "發票總數";
			this.aPrintingRemarkInvoiceTotalTab.UseVisualStyleBackColor = true;
			// 
			// aInvoiceTotalRemark
			// 
			this.aInvoiceTotalRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aInvoiceTotalRemark.Location = new System.Drawing.Point(3, 3);
			this.aInvoiceTotalRemark.Multiline = true;
			this.aInvoiceTotalRemark.Name = "aInvoiceTotalRemark";
			this.aInvoiceTotalRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aInvoiceTotalRemark.Size = new System.Drawing.Size(766, 105);
			this.aInvoiceTotalRemark.TabIndex = 7;
			this.aInvoiceTotalRemark.WordWrap = false;
			// 
			// aContractRightFooter
			// 
			this.aContractRightFooter.Location = new System.Drawing.Point(113, 405);
			this.aContractRightFooter.Multiline = true;
			this.aContractRightFooter.Name = "aContractRightFooter";
			this.aContractRightFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.aContractRightFooter.Size = new System.Drawing.Size(422, 55);
			this.aContractRightFooter.TabIndex = 10;
			this.aContractRightFooter.WordWrap = false;
			// 
			// aContractLeftFooter
			// 
			this.aContractLeftFooter.Location = new System.Drawing.Point(113, 344);
			this.aContractLeftFooter.Multiline = true;
			this.aContractLeftFooter.Name = "aContractLeftFooter";
			this.aContractLeftFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.aContractLeftFooter.Size = new System.Drawing.Size(422, 55);
			this.aContractLeftFooter.TabIndex = 9;
			this.aContractLeftFooter.WordWrap = false;
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(15, 405);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(93, 20);
			this.label57.TabIndex = 17;
			this.label57.Text = "頁尾右文字:";
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(15, 344);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(93, 20);
			this.label56.TabIndex = 17;
			this.label56.Text = "頁尾左文字:";
			// 
			// aContractBank2
			// 
			this.aContractBank2.Location = new System.Drawing.Point(377, 118);
			this.aContractBank2.Name = "aContractBank2";
			this.aContractBank2.Size = new System.Drawing.Size(264, 28);
			this.aContractBank2.TabIndex = 5;
			// 
			// aContractBank1
			// 
			this.aContractBank1.Location = new System.Drawing.Point(113, 118);
			this.aContractBank1.Name = "aContractBank1";
			this.aContractBank1.Size = new System.Drawing.Size(249, 28);
			this.aContractBank1.TabIndex = 4;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(15, 122);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(77, 20);
			this.label50.TabIndex = 14;
			this.label50.Text = "銀行名稱:";
			// 
			// aContractAccount2
			// 
			this.aContractAccount2.Location = new System.Drawing.Point(377, 66);
			this.aContractAccount2.Multiline = true;
			this.aContractAccount2.Name = "aContractAccount2";
			this.aContractAccount2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractAccount2.Size = new System.Drawing.Size(264, 46);
			this.aContractAccount2.TabIndex = 3;
			// 
			// aContractAccount1
			// 
			this.aContractAccount1.Location = new System.Drawing.Point(113, 66);
			this.aContractAccount1.Multiline = true;
			this.aContractAccount1.Name = "aContractAccount1";
			this.aContractAccount1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aContractAccount1.Size = new System.Drawing.Size(249, 46);
			this.aContractAccount1.TabIndex = 2;
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(377, 10);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(41, 20);
			this.label52.TabIndex = 14;
			this.label52.Text = "英文";
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(15, 70);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(77, 20);
			this.label49.TabIndex = 14;
			this.label49.Text = "戶口號碼:";
			// 
			// aContractPayable2
			// 
			this.aContractPayable2.Location = new System.Drawing.Point(377, 32);
			this.aContractPayable2.Name = "aContractPayable2";
			this.aContractPayable2.Size = new System.Drawing.Size(264, 28);
			this.aContractPayable2.TabIndex = 1;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(113, 10);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(41, 20);
			this.label51.TabIndex = 14;
			this.label51.Text = "中文";
			// 
			// aContractPayable1
			// 
			this.aContractPayable1.Location = new System.Drawing.Point(113, 32);
			this.aContractPayable1.Name = "aContractPayable1";
			this.aContractPayable1.Size = new System.Drawing.Size(249, 28);
			this.aContractPayable1.TabIndex = 0;
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(15, 36);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(45, 20);
			this.label48.TabIndex = 14;
			this.label48.Text = "抬頭:";
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(15, 201);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(45, 20);
			this.label47.TabIndex = 12;
			this.label47.Text = "備註:";
			// 
			// aPrintBankInfoTabPage
			// 
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoInvoiceCaption);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoContractCaption);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoInvoiceVisible);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoContactVisible);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoInvoice3);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoContract3);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoInvoice2);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoContract2);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoInvoice1);
			this.aPrintBankInfoTabPage.Controls.Add(this.aBankInfoContract1);
			this.aPrintBankInfoTabPage.Location = new System.Drawing.Point(4, 29);
			this.aPrintBankInfoTabPage.Name = "aPrintBankInfoTabPage";
			this.aPrintBankInfoTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aPrintBankInfoTabPage.Size = new System.Drawing.Size(911, 780);
			this.aPrintBankInfoTabPage.TabIndex = 12;
			this.aPrintBankInfoTabPage.Text = "自定收款設定";
			this.aPrintBankInfoTabPage.UseVisualStyleBackColor = true;
			// 
			// aBankInfoInvoiceCaption
			// 
			this.aBankInfoInvoiceCaption.AcceptsTab = true;
			this.aBankInfoInvoiceCaption.Location = new System.Drawing.Point(12, 336);
			this.aBankInfoInvoiceCaption.Multiline = true;
			this.aBankInfoInvoiceCaption.Name = "aBankInfoInvoiceCaption";
			this.aBankInfoInvoiceCaption.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoInvoiceCaption.Size = new System.Drawing.Size(769, 64);
			this.aBankInfoInvoiceCaption.TabIndex = 6;
			this.aBankInfoInvoiceCaption.WordWrap = false;
			// 
			// aBankInfoContractCaption
			// 
			this.aBankInfoContractCaption.AcceptsTab = true;
			this.aBankInfoContractCaption.Location = new System.Drawing.Point(14, 48);
			this.aBankInfoContractCaption.Multiline = true;
			this.aBankInfoContractCaption.Name = "aBankInfoContractCaption";
			this.aBankInfoContractCaption.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoContractCaption.Size = new System.Drawing.Size(769, 64);
			this.aBankInfoContractCaption.TabIndex = 1;
			this.aBankInfoContractCaption.WordWrap = false;
			// 
			// aBankInfoInvoiceVisible
			// 
			this.aBankInfoInvoiceVisible.AutoSize = true;
			this.aBankInfoInvoiceVisible.Location = new System.Drawing.Point(12, 306);
			this.aBankInfoInvoiceVisible.Name = "aBankInfoInvoiceVisible";
			this.aBankInfoInvoiceVisible.Size = new System.Drawing.Size(60, 24);
			this.aBankInfoInvoiceVisible.TabIndex = 5;
			this.aBankInfoInvoiceVisible.Text = "發票";
			this.aBankInfoInvoiceVisible.UseVisualStyleBackColor = true;
			// 
			// aBankInfoContactVisible
			// 
			this.aBankInfoContactVisible.AutoSize = true;
			this.aBankInfoContactVisible.Location = new System.Drawing.Point(14, 18);
			this.aBankInfoContactVisible.Name = "aBankInfoContactVisible";
			this.aBankInfoContactVisible.Size = new System.Drawing.Size(76, 24);
			this.aBankInfoContactVisible.TabIndex = 0;
			this.aBankInfoContactVisible.Text = "借用書";
			this.aBankInfoContactVisible.UseVisualStyleBackColor = true;
			// 
			// aBankInfoInvoice3
			// 
			this.aBankInfoInvoice3.AcceptsTab = true;
			this.aBankInfoInvoice3.Location = new System.Drawing.Point(531, 406);
			this.aBankInfoInvoice3.Multiline = true;
			this.aBankInfoInvoice3.Name = "aBankInfoInvoice3";
			this.aBankInfoInvoice3.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoInvoice3.Size = new System.Drawing.Size(252, 169);
			this.aBankInfoInvoice3.TabIndex = 9;
			this.aBankInfoInvoice3.WordWrap = false;
			// 
			// aBankInfoContract3
			// 
			this.aBankInfoContract3.AcceptsTab = true;
			this.aBankInfoContract3.Location = new System.Drawing.Point(531, 118);
			this.aBankInfoContract3.Multiline = true;
			this.aBankInfoContract3.Name = "aBankInfoContract3";
			this.aBankInfoContract3.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoContract3.Size = new System.Drawing.Size(252, 169);
			this.aBankInfoContract3.TabIndex = 4;
			this.aBankInfoContract3.WordWrap = false;
			// 
			// aBankInfoInvoice2
			// 
			this.aBankInfoInvoice2.AcceptsTab = true;
			this.aBankInfoInvoice2.Location = new System.Drawing.Point(270, 406);
			this.aBankInfoInvoice2.Multiline = true;
			this.aBankInfoInvoice2.Name = "aBankInfoInvoice2";
			this.aBankInfoInvoice2.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoInvoice2.Size = new System.Drawing.Size(252, 169);
			this.aBankInfoInvoice2.TabIndex = 8;
			this.aBankInfoInvoice2.WordWrap = false;
			// 
			// aBankInfoContract2
			// 
			this.aBankInfoContract2.AcceptsTab = true;
			this.aBankInfoContract2.Location = new System.Drawing.Point(270, 118);
			this.aBankInfoContract2.Multiline = true;
			this.aBankInfoContract2.Name = "aBankInfoContract2";
			this.aBankInfoContract2.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoContract2.Size = new System.Drawing.Size(252, 169);
			this.aBankInfoContract2.TabIndex = 3;
			this.aBankInfoContract2.WordWrap = false;
			// 
			// aBankInfoInvoice1
			// 
			this.aBankInfoInvoice1.AcceptsTab = true;
			this.aBankInfoInvoice1.Location = new System.Drawing.Point(12, 406);
			this.aBankInfoInvoice1.Multiline = true;
			this.aBankInfoInvoice1.Name = "aBankInfoInvoice1";
			this.aBankInfoInvoice1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoInvoice1.Size = new System.Drawing.Size(252, 169);
			this.aBankInfoInvoice1.TabIndex = 7;
			this.aBankInfoInvoice1.WordWrap = false;
			// 
			// aBankInfoContract1
			// 
			this.aBankInfoContract1.AcceptsTab = true;
			this.aBankInfoContract1.Location = new System.Drawing.Point(12, 118);
			this.aBankInfoContract1.Multiline = true;
			this.aBankInfoContract1.Name = "aBankInfoContract1";
			this.aBankInfoContract1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.aBankInfoContract1.Size = new System.Drawing.Size(252, 169);
			this.aBankInfoContract1.TabIndex = 2;
			this.aBankInfoContract1.WordWrap = false;
			// 
			// aLinkTabPage
			// 
			this.aLinkTabPage.Controls.Add(this.aSMSNotice);
			this.aLinkTabPage.Controls.Add(this.label63);
			this.aLinkTabPage.Controls.Add(this.label62);
			this.aLinkTabPage.Controls.Add(this.aSMSReceipt);
			this.aLinkTabPage.Controls.Add(this.label61);
			this.aLinkTabPage.Controls.Add(this.aSMSLink);
			this.aLinkTabPage.Controls.Add(this.label60);
			this.aLinkTabPage.Controls.Add(this.label59);
			this.aLinkTabPage.Controls.Add(this.aWebClientLink);
			this.aLinkTabPage.Controls.Add(this.label58);
			this.aLinkTabPage.Location = new System.Drawing.Point(4, 29);
			this.aLinkTabPage.Name = "aLinkTabPage";
			this.aLinkTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.aLinkTabPage.Size = new System.Drawing.Size(911, 780);
			this.aLinkTabPage.TabIndex = 10;
			this.aLinkTabPage.Text = "連結設定";
			this.aLinkTabPage.UseVisualStyleBackColor = true;
			// 
			// aSMSNotice
			// 
			this.aSMSNotice.Location = new System.Drawing.Point(173, 167);
			this.aSMSNotice.Name = "aSMSNotice";
			this.aSMSNotice.Size = new System.Drawing.Size(470, 28);
			this.aSMSNotice.TabIndex = 3;
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label63.ForeColor = System.Drawing.Color.Red;
			this.label63.Location = new System.Drawing.Point(170, 198);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(145, 105);
			this.label63.TabIndex = 10;
			this.label63.Text = "公司名稱︰{company}\r\n客戶編號︰{custcode}\r\n客戶名稱︰{custname}\r\n發票編號︰{inv" +
				"code}\r\n已收日期︰{paiddate}\r\n已收金額︰{paidamount}\r\n應收金額︰{totalamount}";
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(21, 170);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(146, 20);
			this.label62.TabIndex = 10;
			this.label62.Text = "SMS 到期通知內容:";
			// 
			// aSMSReceipt
			// 
			this.aSMSReceipt.Location = new System.Drawing.Point(173, 133);
			this.aSMSReceipt.Name = "aSMSReceipt";
			this.aSMSReceipt.Size = new System.Drawing.Size(470, 28);
			this.aSMSReceipt.TabIndex = 2;
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.Location = new System.Drawing.Point(21, 136);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(114, 20);
			this.label61.TabIndex = 8;
			this.label61.Text = "SMS 收據內容:";
			// 
			// aSMSLink
			// 
			this.aSMSLink.Location = new System.Drawing.Point(141, 61);
			this.aSMSLink.Name = "aSMSLink";
			this.aSMSLink.Size = new System.Drawing.Size(502, 28);
			this.aSMSLink.TabIndex = 1;
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label60.Location = new System.Drawing.Point(136, 93);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(147, 17);
			this.label60.TabIndex = 6;
			this.label60.Text = "{tel} - 電話, {msg} - 訊息";
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(21, 64);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(46, 20);
			this.label59.TabIndex = 6;
			this.label59.Text = "SMS:";
			// 
			// aWebClientLink
			// 
			this.aWebClientLink.Location = new System.Drawing.Point(141, 27);
			this.aWebClientLink.Name = "aWebClientLink";
			this.aWebClientLink.Size = new System.Drawing.Size(502, 28);
			this.aWebClientLink.TabIndex = 0;
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(21, 30);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(109, 20);
			this.label58.TabIndex = 6;
			this.label58.Text = "網上客戶資料:";
			// 
			// aProportionRentTabPage
			// 
			this.aProportionRentTabPage.Controls.Add(this.aProportionRentDecimalCarry);
			this.aProportionRentTabPage.Controls.Add(this.label119);
			this.aProportionRentTabPage.Controls.Add(this.aProportionRentSample);
			this.aProportionRentTabPage.Controls.Add(this.label118);
			this.aProportionRentTabPage.Controls.Add(this.aProportionRentDecimal);
			this.aProportionRentTabPage.Controls.Add(this.label117);
			this.aProportionRentTabPage.Controls.Add(this.aShowProportionRent);
			this.aProportionRentTabPage.Location = new System.Drawing.Point(4, 29);
			this.aProportionRentTabPage.Name = "aProportionRentTabPage";
			this.aProportionRentTabPage.Size = new System.Drawing.Size(911, 780);
			this.aProportionRentTabPage.TabIndex = 13;
			this.aProportionRentTabPage.Text = "按比例金額";
			this.aProportionRentTabPage.UseVisualStyleBackColor = true;
			// 
			// aProportionRentDecimalCarry
			// 
			this.aProportionRentDecimalCarry.AllowDecimal = true;
			this.aProportionRentDecimalCarry.AllowEmpty = true;
			this.aProportionRentDecimalCarry.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aProportionRentDecimalCarry.Location = new System.Drawing.Point(349, 67);
			this.aProportionRentDecimalCarry.Name = "aProportionRentDecimalCarry";
			this.aProportionRentDecimalCarry.Size = new System.Drawing.Size(85, 28);
			this.aProportionRentDecimalCarry.TabIndex = 18;
			this.aProportionRentDecimalCarry.Text = "0.5";
			this.aProportionRentDecimalCarry.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.aProportionRentDecimalCarry.TextChanged += new System.EventHandler(this.aProportionRentDecimalCarry_TextChanged);
			// 
			// label119
			// 
			this.label119.AutoSize = true;
			this.label119.Location = new System.Drawing.Point(266, 71);
			this.label119.Name = "label119";
			this.label119.Size = new System.Drawing.Size(77, 20);
			this.label119.TabIndex = 17;
			this.label119.Text = "進位金額:";
			// 
			// aProportionRentSample
			// 
			this.aProportionRentSample.AutoSize = true;
			this.aProportionRentSample.Location = new System.Drawing.Point(121, 114);
			this.aProportionRentSample.Name = "aProportionRentSample";
			this.aProportionRentSample.Size = new System.Drawing.Size(16, 20);
			this.aProportionRentSample.TabIndex = 16;
			this.aProportionRentSample.Text = "-";
			// 
			// label118
			// 
			this.label118.AutoSize = true;
			this.label118.Location = new System.Drawing.Point(42, 114);
			this.label118.Name = "label118";
			this.label118.Size = new System.Drawing.Size(45, 20);
			this.label118.TabIndex = 15;
			this.label118.Text = "列子:";
			// 
			// aProportionRentDecimal
			// 
			this.aProportionRentDecimal.AllowDecimal = false;
			this.aProportionRentDecimal.AllowEmpty = true;
			this.aProportionRentDecimal.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aProportionRentDecimal.Location = new System.Drawing.Point(125, 67);
			this.aProportionRentDecimal.Name = "aProportionRentDecimal";
			this.aProportionRentDecimal.Size = new System.Drawing.Size(100, 28);
			this.aProportionRentDecimal.TabIndex = 14;
			this.aProportionRentDecimal.Text = "0";
			this.aProportionRentDecimal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.aProportionRentDecimal.TextChanged += new System.EventHandler(this.aShowProportionRentDecimal_TextChanged);
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Location = new System.Drawing.Point(42, 71);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(77, 20);
			this.label117.TabIndex = 13;
			this.label117.Text = "小數進位:";
			// 
			// aShowProportionRent
			// 
			this.aShowProportionRent.AutoSize = true;
			this.aShowProportionRent.BackColor = System.Drawing.SystemColors.Window;
			this.aShowProportionRent.Location = new System.Drawing.Point(21, 21);
			this.aShowProportionRent.Name = "aShowProportionRent";
			this.aShowProportionRent.Size = new System.Drawing.Size(234, 24);
			this.aShowProportionRent.TabIndex = 12;
			this.aShowProportionRent.Text = "顯示按比例租金 (儲存合約時)";
			this.aShowProportionRent.UseVisualStyleBackColor = false;
			this.aShowProportionRent.CheckedChanged += new System.EventHandler(this.aShowProportionRent_CheckedChanged);
			// 
			// SettingsForm
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(929, 883);
			this.Controls.Add(this.aMainTab);
			this.Controls.Add(this.aCommandPanel);
			this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "SettingsForm";
			this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系統設定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SettingsForm_KeyDown);
			this.aCommandPanel.ResumeLayout(false);
			this.aReportSumTabPage.ResumeLayout(false);
			this.aReportSumTabPage.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.aSumFlatMortgageTabPage.ResumeLayout(false);
			this.aSumFlatMortgageTabPage.PerformLayout();
			this.aSumFlatTabPage.ResumeLayout(false);
			this.aSumFlatTabPage.PerformLayout();
			this.aSumCarTabPage.ResumeLayout(false);
			this.aSumCarTabPage.PerformLayout();
			this.aCompanyTabPage.ResumeLayout(false);
			this.aCompanyTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.aLogo.Properties)).EndInit();
			this.aChartOfAccountTabPage.ResumeLayout(false);
			this.aChartOfAccountTabPage.PerformLayout();
			this.aCOAGroup.ResumeLayout(false);
			this.aCOAGroup.PerformLayout();
			this.aAccountTab.ResumeLayout(false);
			this.aCOAExpenseTabPage.ResumeLayout(false);
			this.aCOAExpenseTabPage.PerformLayout();
			this.aCOAOthersTabPage.ResumeLayout(false);
			this.aCOAOthersTabPage.PerformLayout();
			this.aAccountTabPage.ResumeLayout(false);
			this.aAccountTabPage.PerformLayout();
			this.aDesignTabPage.ResumeLayout(false);
			this.aDesignTabPage.PerformLayout();
			this.aPrintTabPage.ResumeLayout(false);
			this.aPrintTabPage.PerformLayout();
			this.aFooterTab.ResumeLayout(false);
			this.aReceiptTabPage.ResumeLayout(false);
			this.aReceiptTabPage.PerformLayout();
			this.aDebitNoteFooterTabPage.ResumeLayout(false);
			this.aDebitNoteFooterTabPage.PerformLayout();
			this.aDebitNoteDetailsTabPage.ResumeLayout(false);
			this.aDebitNoteDetailsTabPage.PerformLayout();
			this.aListingsTabPage.ResumeLayout(false);
			this.aListingsTabPage.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.aGeneralTabPage.ResumeLayout(false);
			this.aGeneralTabPage.PerformLayout();
			this.tabControl2.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.aChangeNextNumberGroup.ResumeLayout(false);
			this.aMainTab.ResumeLayout(false);
			this.aOptionsTabPage.ResumeLayout(false);
			this.aOptionsTabPage.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.aInvoiceCustomItemGroup.ResumeLayout(false);
			this.aInvoiceCustomItemGroup.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.aFloorPlanTabPage.ResumeLayout(false);
			this.aFloorPlanTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.aReserveBackColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aReserveForeColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorMainHeaderBack.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorMainHeaderFore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorPaidRent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aColorRent.Properties)).EndInit();
			this.aContractReportTabPage.ResumeLayout(false);
			this.aContractReportTabPage.PerformLayout();
			this.aContractTab.ResumeLayout(false);
			this.aContractExpTabPage1.ResumeLayout(false);
			this.aContractExpTabPage1.PerformLayout();
			this.aContractExpTabPage2.ResumeLayout(false);
			this.aContractExpTabPage2.PerformLayout();
			this.aContractDepTabPage1.ResumeLayout(false);
			this.aContractDepTabPage1.PerformLayout();
			this.aContractDepTabPage2.ResumeLayout(false);
			this.aContractDepTabPage2.PerformLayout();
			this.aContractAgreeTabPage1.ResumeLayout(false);
			this.aContractAgreeTabPage1.PerformLayout();
			this.aContractAgreeTabPage2.ResumeLayout(false);
			this.aContractAgreeTabPage2.PerformLayout();
			this.aPrintingRemarkTab.ResumeLayout(false);
			this.aPrintingRemarkContractTab.ResumeLayout(false);
			this.aPrintingRemarkContractTab.PerformLayout();
			this.aPrintingRemarkInvoiceTab.ResumeLayout(false);
			this.aPrintingRemarkInvoiceTab.PerformLayout();
			this.aPrintingFooterInvoiceTab.ResumeLayout(false);
			this.aPrintingFooterInvoiceTab.PerformLayout();
			this.aPrintingRemarkDepositTab.ResumeLayout(false);
			this.aPrintingRemarkDepositTab.PerformLayout();
			this.aContractFooterNoteTab.ResumeLayout(false);
			this.aContractFooterNoteTab.PerformLayout();
			this.aReceptCompanyNameTabPage.ResumeLayout(false);
			this.aReceptCompanyNameTabPage.PerformLayout();
			this.aPrintingRemarkInvoiceTotalTab.ResumeLayout(false);
			this.aPrintingRemarkInvoiceTotalTab.PerformLayout();
			this.aPrintBankInfoTabPage.ResumeLayout(false);
			this.aPrintBankInfoTabPage.PerformLayout();
			this.aLinkTabPage.ResumeLayout(false);
			this.aLinkTabPage.PerformLayout();
			this.aProportionRentTabPage.ResumeLayout(false);
			this.aProportionRentTabPage.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
