namespace rental.Master
{
    partial class PaymentLotEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.aTotal = new System.Windows.Forms.Label();
            this.aLines = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.aLines)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "付款日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(97, 11);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(150, 28);
            this.aDate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(300, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "總數:";
            // 
            // aTotal
            // 
            this.aTotal.AutoSize = true;
            this.aTotal.Location = new System.Drawing.Point(355, 15);
            this.aTotal.Name = "aTotal";
            this.aTotal.Size = new System.Drawing.Size(18, 20);
            this.aTotal.TabIndex = 12;
            this.aTotal.Text = "0";
            // 
            // aLines
            // 
            this.aLines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aLines.AllowUserToAddRows = false;
            this.aLines.AllowUserToDeleteRows = true;
            this.aLines.AutoGenerateColumns = false;
            this.aLines.Location = new System.Drawing.Point(10, 50);
            this.aLines.Name = "aLines";
            this.aLines.RowHeadersWidth = 30;
            this.aLines.Size = new System.Drawing.Size(900, 400);
            this.aLines.TabIndex = 1;
            // 
            // PaymentLotEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aLines);
            this.Controls.Add(this.aTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PaymentLotEdit";
            this.Size = new System.Drawing.Size(920, 460);
            ((System.ComponentModel.ISupportInitialize)(this.aLines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker aDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label aTotal;
        private System.Windows.Forms.DataGridView aLines;
    }
}
