using System;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraReports.UI;
using rental.General;

namespace rental.Report
{
    /// <summary>
    /// The receipt of a payment: one copy per row of MainDataTable (FlatPaymentReport.ShowReport
    /// gives each payment three copies: customer, internal, accounts). The company heading and
    /// the receipt footer come from the settings.
    /// </summary>
    public class FlatReceiptReport : XtraReport, IReport
    {
        private System.ComponentModel.IContainer components = null;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel aCompany;
        private XRLabel aTitle;
        private XRLabel aCopyName;
        private XRLabel aFooter;
        private DataSet aMainDataSet;
        private DataTable aMainDataTable;

        public FlatReceiptReport()
        {
            InitializeComponent();

            // The receipt-specific name wins, and the general company name is used only when that
            // setting is missing or empty.
            string company = Common.GetSetting("receipt-company-name", "");
            if (string.IsNullOrEmpty(company)) company = Common.GetSetting("comp_name", "");
            aCompany.Text = company;
            aFooter.Text = Common.GetSetting("comp_rec_footer", "");
        }

        public DataSet GetDataSet()
        {
            // Each row filled in here prints one receipt, so a payment's three copies are three
            // rows.
            return aMainDataSet;
        }

        public DataTable GetDataTable()
        {
            return aMainDataTable;
        }

        public string Title
        {
            get { return aTitle.Text; }
            set { aTitle.Text = value; }
        }

        /// <summary>
        /// The receipt shows no filter text or footer grid.
        /// </summary>
        public void SetFilter(string pMessage)
        {
        }

        public void SetFooterGridLayout(GridFooterControl pGridFooter, MemoryStream pStream)
        {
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
        /// A caption label and the bound value beside it, on one line of the receipt.
        /// </summary>
        private void AddField(string pCaption, string pField, string pFormat, float pLeft, float pTop, float pCaptionWidth, float pWidth)
        {
            var caption = new XRLabel();
            caption.Text = pCaption;
            caption.LocationFloat = new DevExpress.Utils.PointFloat(pLeft, pTop);
            caption.SizeF = new SizeF(pCaptionWidth, 25F);
            caption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            caption.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.Detail.Controls.Add(caption);

            var value = new XRLabel();
            // The binding path must match the table name and a column set up in
            // InitializeComponent. A wrong column name leaves the label blank instead of failing.
            value.DataBindings.Add("Text", null, "MainDataTable." + pField, pFormat);
            // The value starts right after its caption. For example, 0 + 170 puts the payer name
            // at 170, and a width of 617 ends it at 787, the full line width.
            value.LocationFloat = new DevExpress.Utils.PointFloat(pLeft + pCaptionWidth, pTop);
            value.SizeF = new SizeF(pWidth, 25F);
            value.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.Detail.Controls.Add(value);
        }

        private void InitializeComponent()
        {
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.aCompany = new XRLabel();
            this.aTitle = new XRLabel();
            this.aCopyName = new XRLabel();
            this.aFooter = new XRLabel();
            this.aMainDataSet = new DataSet();
            this.aMainDataTable = new DataTable();
            // 
            // aMainDataTable
            // 
            this.aMainDataTable.TableName = "MainDataTable";
            this.aMainDataTable.Columns.Add("name", typeof(string));
            this.aMainDataTable.Columns.Add("inv_code", typeof(string));
            this.aMainDataTable.Columns.Add("date", typeof(DateTime));
            this.aMainDataTable.Columns.Add("date_from", typeof(DateTime));
            this.aMainDataTable.Columns.Add("date_to", typeof(DateTime));
            this.aMainDataTable.Columns.Add("paid_by", typeof(string));
            this.aMainDataTable.Columns.Add("cheque_no", typeof(string));
            this.aMainDataTable.Columns.Add("receiver", typeof(string));
            this.aMainDataTable.Columns.Add("price", typeof(decimal));
            this.aMainDataTable.Columns.Add("price_text", typeof(string));
            this.aMainDataTable.Columns.Add("no", typeof(string));
            this.aMainDataTable.Columns.Add("remark", typeof(string));
            this.aMainDataTable.Columns.Add("group", typeof(int));
            this.aMainDataTable.Columns.Add("copy_name", typeof(string));
            // 
            // aMainDataSet
            // 
            this.aMainDataSet.DataSetName = "MainDataSet";
            this.aMainDataSet.Tables.Add(this.aMainDataTable);
            // 
            // aCompany
            // 
            this.aCompany.Font = new Font("PMingLiU", 14F, FontStyle.Bold);
            this.aCompany.LocationFloat = new DevExpress.Utils.PointFloat(0F, 5F);
            this.aCompany.SizeF = new SizeF(787F, 30F);
            this.aCompany.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.aCompany.Name = "aCompany";
            // 
            // aTitle
            // 
            this.aTitle.Font = new Font("PMingLiU", 12F, FontStyle.Bold);
            this.aTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 38F);
            this.aTitle.SizeF = new SizeF(787F, 28F);
            this.aTitle.Text = "收據 Receipt";
            this.aTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.aTitle.Name = "aTitle";
            // 
            // aCopyName
            // 
            this.aCopyName.DataBindings.Add("Text", null, "MainDataTable.copy_name", "({0})");
            this.aCopyName.LocationFloat = new DevExpress.Utils.PointFloat(637F, 38F);
            this.aCopyName.SizeF = new SizeF(150F, 28F);
            this.aCopyName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.aCopyName.Name = "aCopyName";
            // 
            // aFooter
            // 
            this.aFooter.Multiline = true;
            this.aFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 250F);
            this.aFooter.SizeF = new SizeF(787F, 40F);
            this.aFooter.Name = "aFooter";
            // 
            // Detail
            // 
            this.Detail.Controls.Add(this.aCompany);
            this.Detail.Controls.Add(this.aTitle);
            this.Detail.Controls.Add(this.aCopyName);
            AddField("收據編號 No.:", "inv_code", "", 0F, 75F, 120F, 250F);
            AddField("日期 Date:", "date", "{0:yyyy/MM/dd}", 420F, 75F, 120F, 247F);
            AddField("茲收到 Received from:", "name", "", 0F, 100F, 170F, 617F);
            AddField("港幣 The sum of HK$:", "price", "{0:n2}", 0F, 125F, 170F, 200F);
            AddField("", "price_text", "", 370F, 125F, 0F, 417F);
            AddField("單位 Unit:", "no", "", 0F, 150F, 120F, 250F);
            AddField("期間 Period:", "date_from", "{0:yyyy/MM/dd}", 420F, 150F, 120F, 110F);
            AddField("-", "date_to", "{0:yyyy/MM/dd}", 650F, 150F, 15F, 122F);
            AddField("付款方式 Paid by:", "paid_by", "", 0F, 175F, 150F, 220F);
            AddField("支票號碼 Cheque No.:", "cheque_no", "", 420F, 175F, 160F, 207F);
            AddField("備註 Remark:", "remark", "", 0F, 200F, 120F, 667F);
            AddField("收款人 Received by:", "receiver", "", 420F, 225F, 160F, 207F);
            this.Detail.Controls.Add(this.aFooter);
            this.Detail.HeightF = 320F;
            this.Detail.Name = "Detail";
            // 
            // TopMargin / BottomMargin
            // 
            this.TopMargin.HeightF = 30F;
            this.TopMargin.Name = "TopMargin";
            this.BottomMargin.HeightF = 20F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // FlatReceiptReport
            // 
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin });
            this.DataSource = this.aMainDataSet;
            this.DataMember = "MainDataTable";
            this.Font = new Font("PMingLiU", 10F);
            this.Margins = new System.Drawing.Printing.Margins(20, 20, 30, 20);
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Name = "FlatReceiptReport";
        }
    }
}
