using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb;
using Message = EvlaViaCore.General.Message;
using CommandType = EvlaViaCore.Database.CommandType;

namespace rental.Master
{
    /// <summary>
    /// Offers a pro-rata amount for a charge row (FloorPlanExpense) whose period runs past the end
    /// of its lease or extra item. The amount is the row's price × days used / days of the period,
    /// rounded with the show_proportion_rent_decimal and show_proportion_rent_decimal_carray
    /// settings (Common.Rounding). Days used run from the row's start to the lease end
    /// (Flat.flat_enddate), or for an extra item (flx_fex_auto_id &gt; 0) to the item's end
    /// (FlatExtraInfo.fex_enddate, else its start). Saving writes the amount and that end date to
    /// the row; closing without saving keeps the full period and price.
    /// </summary>
    public class ProportionRentForm : Form
    {
        private Label aPeriodCaption;
        private Label aPeriod;
        private Label aPriceCaption;
        private Label aPrice;
        private Label aEndDateCaption;
        private DateTimePicker aEndDate;
        private Label aDaysCaption;
        private Label aDays;
        private Label aAmountCaption;
        private memdb.controls.numberinput aAmount;
        private Button aSave;
        private Button aCancel;

        long _AutoID = -1;
        DateTime _StartDate;
        DateTime _EndDate;
        decimal _Price = 0;
        bool _Loading = false;

        public ProportionRentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the form for one charge row. Returns true when the pro-rata amount was saved.
        /// </summary>
        public static bool ShowForm(long pFloorPlanExpenseAutoID)
        {
            bool _Result = false;
            using (ProportionRentForm _Form = new ProportionRentForm())
            {
                if (_Form.LoadData(pFloorPlanExpenseAutoID))
                {
                    _Result = _Form.ShowDialog() == DialogResult.OK;
                }
            }
            return _Result;
        }

        public bool LoadData(long pFloorPlanExpenseAutoID)
        {
            DataTable dt = Common.DBController.Fill(string.Format(@"select FloorPlanExpense.*, Flat.flat_enddate
                                                                    , FlatExtraInfo.fex_startdate, FlatExtraInfo.fex_enddate
                                                                    from FloorPlanExpense
                                                                    left join Flat on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                                                                    left join FlatExtraInfo on FlatExtraInfo._auto_id = FloorPlanExpense.flx_fex_auto_id
                                                                    where FloorPlanExpense._auto_id = {0}", pFloorPlanExpenseAutoID));
            if (dt.Rows.Count <= 0) return false;
            DataRow dr = dt.Rows[0];
            // Both period dates are required. Without them the row is refused and ShowForm opens
            // no dialog.
            if (dr.IsNull("flx_datetime") || dr.IsNull("flx_enddatetime")) return false;
            _AutoID = pFloorPlanExpenseAutoID;
            // Time of day is dropped so that day counts come out as whole days.
            _StartDate = Convert.ToDateTime(dr["flx_datetime"]).Date;
            _EndDate = Convert.ToDateTime(dr["flx_enddatetime"]).Date;
            _Price = Convert.ToDecimal(dr["flx_price"]);
            DateTime _UsedEndDate = _EndDate;
            // A missing extra-item id reads as -1, and any id of 0 or below counts as no extra
            // item, so the lease end applies.
            long _ExtraAutoID = Convert.ToInt64(dr.GetValue("flx_fex_auto_id", -1L));
            if (_ExtraAutoID > 0)
            {
                // An extra item with no end date is counted up to its start date.
                if (!dr.IsNull("fex_enddate")) _UsedEndDate = Convert.ToDateTime(dr["fex_enddate"]).Date;
                else if (!dr.IsNull("fex_startdate")) _UsedEndDate = Convert.ToDateTime(dr["fex_startdate"]).Date;
            }
            else if (!dr.IsNull("flat_enddate"))
            {
                _UsedEndDate = Convert.ToDateTime(dr["flat_enddate"]).Date;
            }
            // Clamped to the period so the picker accepts the value and used days never exceed
            // period days.
            if (_UsedEndDate < _StartDate) _UsedEndDate = _StartDate;
            if (_UsedEndDate > _EndDate) _UsedEndDate = _EndDate;
            // Setting MinDate, MaxDate and Value raises ValueChanged. The flag keeps RefreshAmount
            // from running on half-set values, and it runs once afterwards.
            _Loading = true;
            aPeriod.Text = string.Format("{0:yyyy/MM/dd} - {1:yyyy/MM/dd} ({2} 日)", _StartDate, _EndDate, GetDays(_EndDate));
            aPrice.Text = _Price.ToString(Common.PriceFormat);
            aEndDate.MinDate = _StartDate;
            aEndDate.MaxDate = _EndDate;
            aEndDate.Value = _UsedEndDate;
            _Loading = false;
            RefreshAmount();
            return true;
        }

        private int GetDays(DateTime pEndDate)
        {
            // Both ends are counted. The start day alone gives 1, and the 1st to the 30th gives
            // 30.
            return Convert.ToInt32((pEndDate.Date - _StartDate).TotalDays) + 1;
        }

        /// <summary>
        /// Price × days used / days of the period, rounded by the settings.
        /// </summary>
        public decimal GetProportionAmount(DateTime pEndDate)
        {
            int _PeriodDays = GetDays(_EndDate);
            int _UsedDays = GetDays(pEndDate);
            // Period days are 0 or less only when the end is before the start. The price is then
            // kept whole.
            if (_PeriodDays <= 0) return _Price;
            // A negative decimals setting is treated as 0 when no carry is set.
            int _Decimal = Convert.ToInt32(Common.GetSetting<decimal>("show_proportion_rent_decimal", decimal.Zero));
            decimal _Carry = Common.GetSetting<decimal>("show_proportion_rent_decimal_carray", decimal.Zero);
            // Multiplying before dividing keeps precision. A price of 3000 with 10 of 30 days
            // gives 1000.
            decimal _Amount = _Price * _UsedDays / _PeriodDays;
            // A carry of 0 would round every remainder up; only a positive carry is used.
            if (_Carry <= 0) return Math.Round(_Amount, _Decimal < 0 ? 0 : _Decimal);
            return Common.Rounding(_Amount, _Decimal, _Carry);
        }

        private void RefreshAmount()
        {
            if (_Loading) return;
            DateTime _UsedEndDate = aEndDate.Value.Date;
            aDays.Text = string.Format("{0} / {1} 日", GetDays(_UsedEndDate), GetDays(_EndDate));
            aAmount.SetValue(GetProportionAmount(_UsedEndDate).ToString(), Common.PriceFormat);
        }

        private void aEndDate_ValueChanged(object sender, EventArgs e)
        {
            RefreshAmount();
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            // Rows with an invoice id above -1 are left unchanged by the update.
            CommandInfo _Command = new CommandInfo("update FloorPlanExpense set flx_price = @1, flx_enddatetime = @2 where _auto_id = @0 and flx_inv_auto_id <= -1", CommandType.Text, false);
            _Command.AddParameter("@0", DbType.Int64, _AutoID);
            // The saved price is whatever the amount box holds, so a user edit overrides the
            // computed value.
            _Command.AddParameter("@1", DbType.Decimal, aAmount.GetValue());
            _Command.AddParameter("@2", DbType.DateTime, aEndDate.Value.Date);
            if (Common.DBController.Execute(_Command))
            {
                // Setting DialogResult closes the modal dialog, and ShowForm then returns true.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                Common.ShowMessage("儲存失敗！", Message.MessageType.Error);
            }
        }

        private void InitializeComponent()
        {
            this.aPeriodCaption = new Label();
            this.aPeriod = new Label();
            this.aPriceCaption = new Label();
            this.aPrice = new Label();
            this.aEndDateCaption = new Label();
            this.aEndDate = new DateTimePicker();
            this.aDaysCaption = new Label();
            this.aDays = new Label();
            this.aAmountCaption = new Label();
            this.aAmount = new memdb.controls.numberinput();
            this.aSave = new Button();
            this.aCancel = new Button();
            this.SuspendLayout();
            int _Top = 16;
            foreach (var _Pair in new[] {
                new Control[] { aPeriodCaption, aPeriod },
                new Control[] { aPriceCaption, aPrice },
                new Control[] { aEndDateCaption, aEndDate },
                new Control[] { aDaysCaption, aDays },
                new Control[] { aAmountCaption, aAmount } })
            {
                _Pair[0].Location = new Point(12, _Top + 2);
                _Pair[0].Size = new Size(130, 24);
                ((Label)_Pair[0]).TextAlign = ContentAlignment.MiddleRight;
                _Pair[1].Location = new Point(150, _Top);
                _Pair[1].Size = new Size(300, 28);
                this.Controls.Add(_Pair[0]);
                this.Controls.Add(_Pair[1]);
                _Top += 38;
            }
            this.aPeriodCaption.Text = "期間:";
            this.aPriceCaption.Text = "金額:";
            this.aEndDateCaption.Text = "計算至:";
            this.aDaysCaption.Text = "日數:";
            this.aAmountCaption.Text = "按比例金額:";
            this.aPeriod.TextAlign = ContentAlignment.MiddleLeft;
            this.aPrice.TextAlign = ContentAlignment.MiddleLeft;
            this.aDays.TextAlign = ContentAlignment.MiddleLeft;
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = DateTimePickerFormat.Custom;
            this.aEndDate.Size = new Size(160, 28);
            this.aEndDate.ValueChanged += new EventHandler(this.aEndDate_ValueChanged);
            this.aAmount.Size = new Size(160, 28);
            this.aAmount.AllowEmpty = false;
            this.aSave.Location = new Point(150, _Top + 8);
            this.aSave.Size = new Size(110, 34);
            this.aSave.Text = "儲存";
            this.aSave.Click += new EventHandler(this.aSave_Click);
            this.aCancel.DialogResult = DialogResult.Cancel;
            this.aCancel.Location = new Point(270, _Top + 8);
            this.aCancel.Size = new Size(110, 34);
            this.aCancel.Text = "不用";
            this.Controls.Add(this.aSave);
            this.Controls.Add(this.aCancel);
            this.AcceptButton = this.aSave;
            this.CancelButton = this.aCancel;
            this.ClientSize = new Size(470, _Top + 60);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProportionRentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "按比例租金";
            this.ResumeLayout(false);
        }
    }
}
