/*
 * A search bar with two month pickers and a search button. Clicking the button raises OnSearch,
 * and the handler reads DateStart and DateEnd to get the chosen range.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace rental.Report
{
    public class FlatCountGridSearch : UserControl
    {
        private System.Windows.Forms.DateTimePicker aDateEnd;
        private System.Windows.Forms.DateTimePicker aDateStart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private memdb.controls.button aSearch;

        /// <summary>
        /// Starts with an empty handler, so raising the event works even with no subscribers.
        /// </summary>
        public event EventHandler OnSearch = (sender, e) =>
        {

        };

        private IContainer components = null;

        public FlatCountGridSearch()
        {
            InitializeComponent();

            //預設為本月前後三個月
            var vMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            aDateStart.Value = vMonth.AddMonths(-3);
            aDateEnd.Value = vMonth.AddMonths(3);
        }

        /// <summary>
        /// Returns the picker's full value, including day and time; LoadData trims it to the first
        /// of the month.
        /// </summary>
        public DateTime DateStart
        {
            get
            {
                return aDateStart.Value;
            }
            set
            {
                aDateStart.Value = value;
            }
        }

        public DateTime DateEnd
        {
            get
            {
                return aDateEnd.Value;
            }
            set
            {
                aDateEnd.Value = value;
            }
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatCountGridSearch));
            this.aDateEnd = new System.Windows.Forms.DateTimePicker();
            this.aDateStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aSearch = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // aDateEnd
            // 
            this.aDateEnd.CustomFormat = "yyyy/MM";
            this.aDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateEnd.Location = new System.Drawing.Point(248, 12);
            this.aDateEnd.Name = "aDateEnd";
            this.aDateEnd.Size = new System.Drawing.Size(130, 28);
            this.aDateEnd.TabIndex = 72;
            // 
            // aDateStart
            // 
            this.aDateStart.CustomFormat = "yyyy/MM";
            this.aDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateStart.Location = new System.Drawing.Point(90, 12);
            this.aDateStart.Name = "aDateStart";
            this.aDateStart.Size = new System.Drawing.Size(130, 28);
            this.aDateStart.TabIndex = 71;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label3.Location = new System.Drawing.Point(226, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 20);
            this.label3.TabIndex = 74;
            this.label3.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label5.Location = new System.Drawing.Point(7, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 20);
            this.label5.TabIndex = 75;
            this.label5.Text = "日期:";
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(426, 11);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 73;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // FlatCountGridSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDateEnd);
            this.Controls.Add(this.aDateStart);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aSearch);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FlatCountGridSearch";
            this.Size = new System.Drawing.Size(612, 61);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
