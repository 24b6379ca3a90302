using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using memdb;

namespace rental.Report
{
    /// <summary>
    /// The printed lease (借用書) of one Flat row, laid out in code: the company heading, the
    /// lease number and date, the customer, the unit (the lease's own address when FlatAddress has
    /// one), the period, pay type, rent and deposit, the extra items (FlatExtraInfo rows with a
    /// name or an amount), the contract remark and footers from the settings (contract_remark,
    /// contract_footernote, contract_leftfooter, contract_rightfooter) and the two signature lines.
    /// contract_top_margin and contract_bottom_margin add to the page margins.
    /// </summary>
    public class FlatContractReport : XtraReport
    {
        /// <summary>
        /// The A4 width of 827 hundredths of an inch, minus the 100 left and 100 right margins set
        /// in the constructor, gives 627. If the margins change, this value must change with them.
        /// </summary>
        private const float PageWidth = 627F;
        private const float RowHeight = 24F;

        private TopMarginBand aTopMargin = new TopMarginBand();
        private PageHeaderBand aPageHeader = new PageHeaderBand();
        private DetailBand aDetail = new DetailBand();
        private PageFooterBand aPageFooter = new PageFooterBand();
        private BottomMarginBand aBottomMargin = new BottomMarginBand();
        private Font _Font = new Font("Microsoft JhengHei UI", 10F);
        private Font _BoldFont = new Font("Microsoft JhengHei UI", 10F, FontStyle.Bold);

        public FlatContractReport()
        {
            this.Name = "借用書";
            this.PaperKind = PaperKind.A4;
            this.Font = _Font;
            int _Top = Common.GetSetting<int>("contract_top_margin", 0);
            int _Bottom = Common.GetSetting<int>("contract_bottom_margin", 0);
            // Margins are in hundredths of an inch. The settings can only add to the fixed 60 at
            // the top and bottom; a negative setting takes away from it.
            this.Margins = new Margins(100, 100, 60 + _Top, 60 + _Bottom);
            // All bands start at zero height. AddLabel makes them taller as labels are placed.
            aTopMargin.HeightF = 0F;
            aBottomMargin.HeightF = 0F;
            aPageHeader.HeightF = 0F;
            aDetail.HeightF = 0F;
            aPageFooter.HeightF = 0F;
            this.Bands.AddRange(new Band[] { aTopMargin, aPageHeader, aDetail, aPageFooter, aBottomMargin });
        }

        /// <summary>
        /// Adds a label at the band's next line and makes the band tall enough to hold it.
        /// </summary>
        private XRLabel AddLabel(Band pBand, string pText, float pLeft, float pTop, float pWidth, Font pFont = null, TextAlignment pAlignment = TextAlignment.MiddleLeft, float pHeight = RowHeight)
        {
            XRLabel _Label = new XRLabel();
            _Label.Text = pText ?? "";
            _Label.LeftF = pLeft;
            _Label.TopF = pTop;
            _Label.WidthF = pWidth;
            _Label.HeightF = pHeight;
            _Label.TextAlignment = pAlignment;
            if (pFont != null) _Label.Font = pFont;
            pBand.Controls.Add(_Label);
            // Bands only grow, so a band is as tall as its lowest label. The constructor starts
            // every band at zero height for this reason.
            if (pBand.HeightF < pTop + pHeight) pBand.HeightF = pTop + pHeight;
            return _Label;
        }

        /// <summary>
        /// A caption and its value on one line.
        /// </summary>
        private void AddField(Band pBand, string pCaption, string pValue, float pLeft, float pTop, float pWidth)
        {
            // The caption takes a fixed 110 and the value takes the rest, so pWidth must be more
            // than 110. The two columns are 320 at 0 and 287 at 340: 340 + 287 = 627, with a 20
            // gap between them.
            AddLabel(pBand, pCaption, pLeft, pTop, 110F, _BoldFont);
            AddLabel(pBand, pValue, pLeft + 110F, pTop, pWidth - 110F);
        }

        /// <summary>
        /// Lines of text, each on its own row, starting at pTop. Returns the next free top.
        /// </summary>
        private float AddLines(Band pBand, string pText, float pTop)
        {
            // Null or empty text adds nothing and returns pTop unchanged.
            if (string.IsNullOrEmpty(pText)) return pTop;
            // CRLF is normalised to LF before splitting. Every blank line, including one left by a
            // trailing break, still takes a row.
            foreach (string _Line in pText.Replace("\r\n", "\n").Split('\n'))
            {
                AddLabel(pBand, _Line, 0F, pTop, PageWidth);
                pTop += RowHeight;
            }
            return pTop;
        }

        private static string GetDate(DataRow pRow, string pField)
        {
            // A null date prints as empty text.
            if (pRow.IsNull(pField)) return "";
            return Convert.ToDateTime(pRow[pField]).ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// Reads the lease and lays out the page. Returns false when there is no such lease.
        /// </summary>
        public bool LoadData(long pFlatAutoID)
        {
            string _Sql = string.Format(@"select Flat.*
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_hkid
                                            , Customer.cus_address, Customer.cus_tel, Customer.cus_tel2, Customer.cus_email
                                            , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_address2, FloorPlan.flr_floor, FloorPlan.flr_block
                                            , Building.blg_name, Building.blg_address
                                            , ContractType.cot_name
                                            from Flat
                                            left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                            left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                            where Flat._auto_id = {0}", pFlatAutoID);
            DataTable dt = Common.DBController.Fill(_Sql);
            if (dt.Rows.Count <= 0) return false;
            DataRow dr = dt.Rows[0];

            // A lease with its own address (FlatAddress) prints that instead of the unit's.
            string _UnitName = dr["flr_caption"].ToString();
            string _Building = dr["blg_name"].ToString();
            string _Floor = dr["flr_floor"].ToString();
            string _Block = dr["flr_block"].ToString();
            string _Address = dr["flr_address"].ToString();
            string _Address2 = dr["flr_address2"].ToString();
            DataTable dtAdd = Common.DBController.Fill(string.Format(@"select FlatAddress.*, Building.blg_name from FlatAddress
                                                                        left join Building on Building._auto_id = FlatAddress.add_blg_auto_id
                                                                        where add_flat_auto_id = {0}", pFlatAutoID));
            // Only the first FlatAddress row is used. All six values are replaced together, so an
            // empty field there prints empty rather than falling back to the unit's value.
            if (dtAdd.Rows.Count > 0)
            {
                _UnitName = dtAdd.Rows[0]["add_caption"].ToString();
                _Building = dtAdd.Rows[0]["blg_name"].ToString();
                _Floor = dtAdd.Rows[0]["add_floor"].ToString();
                _Block = dtAdd.Rows[0]["add_block"].ToString();
                _Address = dtAdd.Rows[0]["add_address"].ToString();
                _Address2 = dtAdd.Rows[0]["add_address2"].ToString();
            }

            // Heading
            var _Company = Common.GetInvoiceCompanyInfo(-1, pFlatAutoID);
            float _Top = 0F;
            AddLabel(aPageHeader, _Company.company, 0F, _Top, PageWidth, new Font("Microsoft JhengHei UI", 16F, FontStyle.Bold), TextAlignment.MiddleCenter, 32F);
            _Top += 32F;
            if (!string.IsNullOrEmpty(_Company.address))
            {
                AddLabel(aPageHeader, _Company.address, 0F, _Top, PageWidth, null, TextAlignment.MiddleCenter);
                _Top += RowHeight;
            }
            if (!string.IsNullOrEmpty(_Company.tel))
            {
                AddLabel(aPageHeader, _Company.tel, 0F, _Top, PageWidth, null, TextAlignment.MiddleCenter);
                _Top += RowHeight;
            }
            // The title sits 8 below the current top and is 30 tall. The 46 added below is 8 + 30
            // + 8, which leaves an equal gap under it.
            AddLabel(aPageHeader, "借用書", 0F, _Top + 8F, PageWidth, new Font("Microsoft JhengHei UI", 14F, FontStyle.Bold), TextAlignment.MiddleCenter, 30F);
            _Top += 46F;
            AddField(aPageHeader, "租約號碼:", dr["flat_contract"].ToString(), 0F, _Top, 320F);
            AddField(aPageHeader, "日期:", GetDate(dr, "flat_date"), 340F, _Top, 287F);
            _Top += RowHeight;
            AddField(aPageHeader, "編號:", dr["flat_code"].ToString(), 0F, _Top, 320F);
            AddField(aPageHeader, "類別:", dr["cot_name"].ToString(), 340F, _Top, 287F);
            // Set outright: the last row's top plus one row, plus a 10 gap before the detail.
            aPageHeader.HeightF = _Top + RowHeight + 10F;

            // Customer
            _Top = 0F;
            AddLabel(aDetail, "客戶資料", 0F, _Top, PageWidth, _BoldFont);
            _Top += RowHeight;
            AddField(aDetail, "客戶名稱:", dr["cus_name"].ToString(), 0F, _Top, 320F);
            AddField(aDetail, "客戶編號:", dr["cus_code"].ToString(), 340F, _Top, 287F);
            _Top += RowHeight;
            AddField(aDetail, "其他名稱:", dr["cus_othername"].ToString(), 0F, _Top, 320F);
            AddField(aDetail, "身份證:", dr["cus_hkid"].ToString(), 340F, _Top, 287F);
            _Top += RowHeight;
            // Both phones are joined with " / ", then spaces and slashes are trimmed from the
            // ends. A single phone "A" gives "A / ", which is trimmed to "A".
            AddField(aDetail, "電話:", string.Join(" / ", new[] { dr["cus_tel"].ToString(), dr["cus_tel2"].ToString() }).Trim(' ', '/'), 0F, _Top, 320F);
            AddField(aDetail, "電郵:", dr["cus_email"].ToString(), 340F, _Top, 287F);
            _Top += RowHeight;
            AddField(aDetail, "地址:", dr["cus_address"].ToString(), 0F, _Top, PageWidth);
            _Top += RowHeight + 10F;

            // Unit
            AddLabel(aDetail, "迷你倉資料", 0F, _Top, PageWidth, _BoldFont);
            _Top += RowHeight;
            AddField(aDetail, "迷你倉:", _UnitName, 0F, _Top, 320F);
            AddField(aDetail, "大廈:", _Building, 340F, _Top, 287F);
            _Top += RowHeight;
            AddField(aDetail, "樓層:", _Floor, 0F, _Top, 320F);
            AddField(aDetail, "單位:", _Block, 340F, _Top, 287F);
            _Top += RowHeight;
            AddField(aDetail, "地址:", (_Address + " " + _Address2).Trim(), 0F, _Top, PageWidth);
            _Top += RowHeight;
            AddField(aDetail, "面積:", dr.GetValue("flat_area", "").ToString(), 0F, _Top, 320F);
            _Top += RowHeight + 10F;

            // Lease
            AddLabel(aDetail, "租約資料", 0F, _Top, PageWidth, _BoldFont);
            _Top += RowHeight;
            AddField(aDetail, "租期:", GetDate(dr, "flat_startdate") + " - " + GetDate(dr, "flat_enddate"), 0F, _Top, 320F);
            AddField(aDetail, "繳款方式:", Common.GetPaidTypeCaption((PaidType)Convert.ToInt32(dr["flat_paidtype"])), 340F, _Top, 287F);
            _Top += RowHeight;
            AddField(aDetail, "租金:", "$" + Convert.ToDecimal(dr["flat_rental_size1"]).ToString(Common.PriceFormat), 0F, _Top, 320F);
            AddField(aDetail, "按金:", "$" + Convert.ToDecimal(dr["flat_manage_size1"]).ToString(Common.PriceFormat), 340F, _Top, 287F);
            _Top += RowHeight;
            // Optional rows take a line only when they have text, so the rows after them move up.
            if (!string.IsNullOrEmpty(dr["flat_ref"].ToString()))
            {
                AddField(aDetail, "智能卡:", dr["flat_ref"].ToString(), 0F, _Top, PageWidth);
                _Top += RowHeight;
            }
            if (!string.IsNullOrEmpty(dr["flat_remark"].ToString()))
            {
                AddField(aDetail, "備註:", dr["flat_remark"].ToString(), 0F, _Top, PageWidth);
                _Top += RowHeight;
            }

            // Extra items
            List<string> _Extras = new List<string>();
            DataTable dtExtra = Common.DBController.Fill(string.Format("select * from FlatExtraInfo where fex_flat_auto_id = {0} order by fex_group, fex_index", pFlatAutoID));
            foreach (DataRow _Extra in dtExtra.Rows)
            {
                string _Name = _Extra["fex_amountname"].ToString();
                decimal _Amount = Convert.ToDecimal(_Extra.GetValue("fex_amount", 0m));
                decimal _Total = Convert.ToDecimal(_Extra.GetValue("fex_total", 0m));
                string _Text = _Extra["fex_text1"].ToString();
                // A row with no name, no amount, no total and no text prints nothing.
                if (string.IsNullOrEmpty(_Name) && _Amount == 0 && _Total == 0 && string.IsNullOrEmpty(_Text)) continue;
                string _Line = Common.GetExtraInfoName(_Extra, false).Trim();
                if (string.IsNullOrEmpty(_Line)) _Line = _Text;
                else if (!string.IsNullOrEmpty(_Text)) _Line += " " + _Text;
                // The amount wins and the total is used only when the amount is zero. With amount
                // 0 and total 300 the line ends in "  $300" in the price format; when both are
                // zero no sum is shown.
                decimal _Value = _Amount != 0 ? _Amount : _Total;
                if (_Value != 0) _Line += "  $" + _Value.ToString(Common.PriceFormat);
                _Extras.Add(_Line);
            }
            // The heading prints only when at least one extra line exists.
            if (_Extras.Count > 0)
            {
                _Top += 10F;
                AddLabel(aDetail, "其他項目", 0F, _Top, PageWidth, _BoldFont);
                _Top += RowHeight;
                foreach (string _Line in _Extras)
                {
                    AddLabel(aDetail, _Line, 0F, _Top, PageWidth);
                    _Top += RowHeight;
                }
            }

            // Remark, footers and signatures
            _Top += 10F;
            _Top = AddLines(aDetail, Common.GetSetting("contract_remark", ""), _Top);
            // The detail ends 10 below the last remark line.
            aDetail.HeightF = _Top + 10F;

            // The footer has its own coordinates, starting at 0. It prints at the foot of every
            // page, so the signature lines repeat on each one.
            _Top = 0F;
            _Top = AddLines(aPageFooter, Common.GetSetting("contract_footernote", ""), _Top);
            _Top += 30F;
            AddLabel(aPageFooter, "____________________", 0F, _Top, 300F);
            // Starts at 327, so its right edge meets the page width: 327 + 300 = 627.
            AddLabel(aPageFooter, "____________________", 327F, _Top, 300F, null, TextAlignment.MiddleRight);
            _Top += RowHeight;
            string _LeftFooter = Common.GetSetting("contract_leftfooter", "");
            string _RightFooter = Common.GetSetting("contract_rightfooter", "");
            // An empty setting falls back to the company name on the left and the customer's
            // signature caption on the right.
            AddLabel(aPageFooter, string.IsNullOrEmpty(_LeftFooter) ? _Company.company : _LeftFooter, 0F, _Top, 300F);
            AddLabel(aPageFooter, string.IsNullOrEmpty(_RightFooter) ? "客戶簽署: " + dr["cus_name"].ToString() : _RightFooter, 327F, _Top, 300F, null, TextAlignment.MiddleRight);
            aPageFooter.HeightF = _Top + RowHeight;
            return true;
        }

        /// <summary>
        /// Shows the lease in the preview window, or prints it when pPreview is false.
        /// </summary>
        public static void ShowReport(long pFlatAutoID, bool pPreview)
        {
            FlatContractReport _Report = new FlatContractReport();
            // A missing lease shows a message and opens nothing.
            if (!_Report.LoadData(pFlatAutoID))
            {
                Common.ShowMessage("沒有此租約！", EvlaViaCore.General.Message.MessageType.Error);
                return;
            }
            ReportViewer _Viewer = new ReportViewer();
            _Viewer.ShowReport(_Report, "借用書", pPreview, "");
        }
    }
}
