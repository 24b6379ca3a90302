namespace rental.Master
{
    partial class ProductEdit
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
            this.label9 = new System.Windows.Forms.Label();
            this.aFixAmount = new memdb.controls.numberinput();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aPercentKind = new System.Windows.Forms.ComboBox();
            this.aName = new System.Windows.Forms.TextBox();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.aPercent = new memdb.controls.numberinput();
            this.label5 = new System.Windows.Forms.Label();
            this.aMinAmount = new memdb.controls.numberinput();
            this.aMaxAmount = new memdb.controls.numberinput();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.aTimes = new memdb.controls.numberinput();
            this.aItemUnit = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 20);
            this.label9.TabIndex = 62;
            this.label9.Text = "指定金額:";
            // 
            // aFixAmount
            // 
            this.aFixAmount.AllowDecimal = true;
            this.aFixAmount.AllowEmpty = false;
            this.aFixAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aFixAmount.Location = new System.Drawing.Point(97, 85);
            this.aFixAmount.Name = "aFixAmount";
            this.aFixAmount.Size = new System.Drawing.Size(90, 28);
            this.aFixAmount.TabIndex = 2;
            this.aFixAmount.Text = "0";
            this.aFixAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(97, 187);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(415, 116);
            this.aRemark.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 190);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 61;
            this.label1.Text = "備註:";
            // 
            // aPercentKind
            // 
            this.aPercentKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aPercentKind.FormattingEnabled = true;
            this.aPercentKind.Location = new System.Drawing.Point(276, 119);
            this.aPercentKind.Name = "aPercentKind";
            this.aPercentKind.Size = new System.Drawing.Size(158, 28);
            this.aPercentKind.TabIndex = 5;
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(97, 52);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(415, 28);
            this.aName.TabIndex = 1;
            // 
            // aCode
            // 
            this.aCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aCode.Location = new System.Drawing.Point(97, 18);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(134, 28);
            this.aCode.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(193, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 59;
            this.label4.Text = "比例類別:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 60;
            this.label3.Text = "名稱:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 58;
            this.label2.Text = "編號:";
            // 
            // aPercent
            // 
            this.aPercent.AllowDecimal = true;
            this.aPercent.AllowEmpty = false;
            this.aPercent.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aPercent.Location = new System.Drawing.Point(97, 119);
            this.aPercent.Name = "aPercent";
            this.aPercent.Size = new System.Drawing.Size(90, 28);
            this.aPercent.TabIndex = 4;
            this.aPercent.Text = "0";
            this.aPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 20);
            this.label5.TabIndex = 62;
            this.label5.Text = "比例 %:";
            // 
            // aMinAmount
            // 
            this.aMinAmount.AllowDecimal = true;
            this.aMinAmount.AllowEmpty = false;
            this.aMinAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aMinAmount.Location = new System.Drawing.Point(97, 153);
            this.aMinAmount.Name = "aMinAmount";
            this.aMinAmount.Size = new System.Drawing.Size(90, 28);
            this.aMinAmount.TabIndex = 7;
            this.aMinAmount.Text = "0";
            this.aMinAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aMaxAmount
            // 
            this.aMaxAmount.AllowDecimal = true;
            this.aMaxAmount.AllowEmpty = false;
            this.aMaxAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aMaxAmount.Location = new System.Drawing.Point(276, 153);
            this.aMaxAmount.Name = "aMaxAmount";
            this.aMaxAmount.Size = new System.Drawing.Size(90, 28);
            this.aMaxAmount.TabIndex = 8;
            this.aMaxAmount.Text = "0";
            this.aMaxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 62;
            this.label6.Text = "最底金額:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(193, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 20);
            this.label7.TabIndex = 62;
            this.label7.Text = "最高金額:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(372, 160);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 15);
            this.label8.TabIndex = 63;
            this.label8.Text = "** 0 為不設限";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(440, 123);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 20);
            this.label10.TabIndex = 65;
            this.label10.Text = "x";
            // 
            // aTimes
            // 
            this.aTimes.AllowDecimal = true;
            this.aTimes.AllowEmpty = false;
            this.aTimes.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aTimes.Location = new System.Drawing.Point(463, 119);
            this.aTimes.Name = "aTimes";
            this.aTimes.Size = new System.Drawing.Size(49, 28);
            this.aTimes.TabIndex = 6;
            this.aTimes.Text = "1";
            this.aTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aItemUnit
            // 
            this.aItemUnit.FormattingEnabled = true;
            this.aItemUnit.Items.AddRange(new object[] {
            "月",
            "日",
            "年",
            "張",
            "個",
            "件",
            "度",
            "項"});
            this.aItemUnit.Location = new System.Drawing.Point(276, 85);
            this.aItemUnit.Name = "aItemUnit";
            this.aItemUnit.Size = new System.Drawing.Size(74, 28);
            this.aItemUnit.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(193, 89);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 20);
            this.label11.TabIndex = 66;
            this.label11.Text = "單位:";
            // 
            // ProductEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label11);
            this.Controls.Add(this.aItemUnit);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aTimes);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aMaxAmount);
            this.Controls.Add(this.aMinAmount);
            this.Controls.Add(this.aPercent);
            this.Controls.Add(this.aFixAmount);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aPercentKind);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ProductEdit";
            this.Size = new System.Drawing.Size(533, 328);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label9;
        private memdb.controls.numberinput aFixAmount;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aPercentKind;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private memdb.controls.numberinput aPercent;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aMinAmount;
        private memdb.controls.numberinput aMaxAmount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private memdb.controls.numberinput aTimes;
        private System.Windows.Forms.ComboBox aItemUnit;
        private System.Windows.Forms.Label label11;
    }
}
