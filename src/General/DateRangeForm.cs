using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Asks for a date range, or for one date when HideEndDate is called. The caption above the
    /// first picker is set by the caller (e.g. "租約最後日期:") and shown by RefreshCaption.
    /// </summary>
    public class DateRangeForm : Form
    {
        private Label aCaption;
        private Label aEndCaption;
        private DateTimePicker aStartDate;
        private DateTimePicker aEndDate;
        private Button aOK;
        private Button aCancel;

        public string Caption { get; set; } = "日期:";

        public DateRangeForm()
        {
            InitializeComponent();
            DateTime _Today = DateTime.Today;
            aStartDate.Value = _Today;
            aEndDate.Value = _Today;
            RefreshCaption();
        }

        public DateTime StartDate
        {
            // Only the day is returned, so any time of day set in code is dropped.
            get { return aStartDate.Value.Date; }
            set { aStartDate.Value = value; }
        }

        public DateTime EndDate
        {
            get { return aEndDate.Value.Date; }
            set { aEndDate.Value = value; }
        }

        /// <summary>
        /// With the end date hidden, the order check is skipped and EndDate keeps whatever it was
        /// set to.
        /// </summary>
        public void HideEndDate()
        {
            aEndCaption.Visible = false;
            aEndDate.Visible = false;
        }

        /// <summary>
        /// Setting Caption alone does not change the label; callers set Caption and then call this.
        /// </summary>
        public void RefreshCaption()
        {
            aCaption.Text = Caption;
        }

        /// <summary>
        /// aOK has no DialogResult of its own, so a refused range leaves the form open. Enter runs
        /// this check too, as aOK is the AcceptButton.
        /// </summary>
        private void aOK_Click(object sender, EventArgs e)
        {
            // With the end date shown, an end before the start is refused.
            if (aEndDate.Visible && aEndDate.Value.Date < aStartDate.Value.Date)
            {
                Common.ShowMessage("結束日期不可早於開始日期！", EvlaViaCore.General.Message.MessageType.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.aCaption = new Label();
            this.aEndCaption = new Label();
            this.aStartDate = new DateTimePicker();
            this.aEndDate = new DateTimePicker();
            this.aOK = new Button();
            this.aCancel = new Button();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Location = new Point(12, 18);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new Size(150, 24);
            this.aCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = DateTimePickerFormat.Custom;
            this.aStartDate.Location = new Point(168, 16);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new Size(160, 28);
            // 
            // aEndCaption
            // 
            this.aEndCaption.Location = new Point(12, 56);
            this.aEndCaption.Name = "aEndCaption";
            this.aEndCaption.Size = new Size(150, 24);
            this.aEndCaption.Text = "至:";
            this.aEndCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = DateTimePickerFormat.Custom;
            this.aEndDate.Location = new Point(168, 54);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new Size(160, 28);
            // 
            // aOK
            // 
            this.aOK.Location = new Point(112, 100);
            this.aOK.Name = "aOK";
            this.aOK.Size = new Size(100, 34);
            this.aOK.Text = "確定";
            this.aOK.Click += new EventHandler(this.aOK_Click);
            // 
            // aCancel
            // 
            this.aCancel.DialogResult = DialogResult.Cancel;
            this.aCancel.Location = new Point(228, 100);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new Size(100, 34);
            this.aCancel.Text = "取消";
            // 
            // DateRangeForm
            // 
            this.AcceptButton = this.aOK;
            this.CancelButton = this.aCancel;
            this.ClientSize = new Size(350, 150);
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.aEndCaption);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.aOK);
            this.Controls.Add(this.aCancel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateRangeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日期";
            this.ResumeLayout(false);
        }
    }
}
