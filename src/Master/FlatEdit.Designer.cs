namespace rental.Master
{
    partial class FlatEdit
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
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aFloorPlan = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.aPaidType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aRent = new memdb.controls.numberinput();
            this.label8 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "車牌:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(97, 15);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(200, 28);
            this.aCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 21;
            this.label2.Text = "車主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(97, 51);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(250, 28);
            this.aOwner.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 22;
            this.label3.Text = "車位:";
            // 
            // aFloorPlan
            // 
            this.aFloorPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aFloorPlan.Location = new System.Drawing.Point(97, 87);
            this.aFloorPlan.Name = "aFloorPlan";
            this.aFloorPlan.Size = new System.Drawing.Size(250, 28);
            this.aFloorPlan.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 23;
            this.label4.Text = "開始日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(97, 123);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(150, 28);
            this.aStartDate.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 24;
            this.label5.Text = "結束日期:";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(97, 159);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(150, 28);
            this.aEndDate.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 199);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 25;
            this.label6.Text = "繳付方式:";
            // 
            // aPaidType
            // 
            this.aPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aPaidType.Location = new System.Drawing.Point(97, 195);
            this.aPaidType.Name = "aPaidType";
            this.aPaidType.Size = new System.Drawing.Size(150, 28);
            this.aPaidType.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(42, 235);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 20);
            this.label7.TabIndex = 26;
            this.label7.Text = "租金:";
            // 
            // aRent
            // 
            this.aRent.AllowDecimal = true;
            this.aRent.AllowEmpty = false;
            this.aRent.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aRent.Text = "0";
            this.aRent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aRent.Location = new System.Drawing.Point(97, 231);
            this.aRent.Name = "aRent";
            this.aRent.Size = new System.Drawing.Size(120, 28);
            this.aRent.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(42, 271);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 27;
            this.label8.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Location = new System.Drawing.Point(97, 267);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(400, 100);
            this.aRemark.TabIndex = 7;
            // 
            // FlatEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aOwner);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aFloorPlan);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aPaidType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aRent);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label8);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatEdit";
            this.Size = new System.Drawing.Size(520, 383);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aOwner;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aFloorPlan;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox aPaidType;
        private System.Windows.Forms.Label label6;
        private memdb.controls.numberinput aRent;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label8;
    }
}
