namespace rental.Master
{
    partial class FloorPlanContractExtraItem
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

        private void InitializeComponent()
        {
            this.aCaption = new System.Windows.Forms.Label();
            this.aMainPanel = new System.Windows.Forms.Panel();
            this.aItemPanel = new System.Windows.Forms.Panel();
            this.aItemText2 = new System.Windows.Forms.TextBox();
            this.aItemUnit = new System.Windows.Forms.ComboBox();
            this.aItemCaption = new System.Windows.Forms.ComboBox();
            this.aItemEndDate = new System.Windows.Forms.DateTimePicker();
            this.aItemStartDate = new System.Windows.Forms.DateTimePicker();
            this.aItemPrice = new memdb.controls.numberinput();
            this.aItemQty = new memdb.controls.numberinput();
            this.label7 = new System.Windows.Forms.Label();
            this.aItemAmount = new memdb.controls.numberinput();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aRemarkPanel = new System.Windows.Forms.Panel();
            this.aAmountPanel = new System.Windows.Forms.Panel();
            this.aAmountName = new System.Windows.Forms.ComboBox();
            this.aAmountUnit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aAmount = new memdb.controls.numberinput();
            this.aPricePanel = new System.Windows.Forms.Panel();
            this.aUnit = new System.Windows.Forms.ComboBox();
            this.aPrice = new memdb.controls.numberinput();
            this.label2 = new System.Windows.Forms.Label();
            this.aQty = new memdb.controls.numberinput();
            this.label1 = new System.Windows.Forms.Label();
            this.aTotal = new memdb.controls.numberinput();
            this.aRemark = new DevExpress.XtraEditors.ComboBoxEdit();
            this.aMainPanel.SuspendLayout();
            this.aItemPanel.SuspendLayout();
            this.aRemarkPanel.SuspendLayout();
            this.aAmountPanel.SuspendLayout();
            this.aPricePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aRemark.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.aCaption.Location = new System.Drawing.Point(0, 0);
            this.aCaption.Name = "aCaption";
            this.aCaption.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.aCaption.Size = new System.Drawing.Size(80, 157);
            this.aCaption.TabIndex = 0;
            this.aCaption.Text = "Caption:";
            // 
            // aMainPanel
            // 
            this.aMainPanel.Controls.Add(this.aItemPanel);
            this.aMainPanel.Controls.Add(this.aRemarkPanel);
            this.aMainPanel.Controls.Add(this.aAmountPanel);
            this.aMainPanel.Controls.Add(this.aPricePanel);
            this.aMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainPanel.Location = new System.Drawing.Point(80, 0);
            this.aMainPanel.Name = "aMainPanel";
            this.aMainPanel.Size = new System.Drawing.Size(1086, 157);
            this.aMainPanel.TabIndex = 1;
            // 
            // aItemPanel
            // 
            this.aItemPanel.Controls.Add(this.aItemText2);
            this.aItemPanel.Controls.Add(this.aItemUnit);
            this.aItemPanel.Controls.Add(this.aItemCaption);
            this.aItemPanel.Controls.Add(this.aItemEndDate);
            this.aItemPanel.Controls.Add(this.aItemStartDate);
            this.aItemPanel.Controls.Add(this.aItemPrice);
            this.aItemPanel.Controls.Add(this.aItemQty);
            this.aItemPanel.Controls.Add(this.label7);
            this.aItemPanel.Controls.Add(this.aItemAmount);
            this.aItemPanel.Controls.Add(this.label6);
            this.aItemPanel.Controls.Add(this.label5);
            this.aItemPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aItemPanel.Location = new System.Drawing.Point(0, 114);
            this.aItemPanel.Name = "aItemPanel";
            this.aItemPanel.Size = new System.Drawing.Size(1086, 38);
            this.aItemPanel.TabIndex = 3;
            this.aItemPanel.Visible = false;
            // 
            // aItemText2
            // 
            this.aItemText2.Location = new System.Drawing.Point(542, 3);
            this.aItemText2.Name = "aItemText2";
            this.aItemText2.Size = new System.Drawing.Size(206, 28);
            this.aItemText2.TabIndex = 5;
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
            this.aItemUnit.Location = new System.Drawing.Point(339, 3);
            this.aItemUnit.Name = "aItemUnit";
            this.aItemUnit.Size = new System.Drawing.Size(74, 28);
            this.aItemUnit.TabIndex = 3;
            // 
            // aItemCaption
            // 
            this.aItemCaption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aItemCaption.FormattingEnabled = true;
            this.aItemCaption.Location = new System.Drawing.Point(3, 3);
            this.aItemCaption.Name = "aItemCaption";
            this.aItemCaption.Size = new System.Drawing.Size(114, 28);
            this.aItemCaption.TabIndex = 0;
            // 
            // aItemEndDate
            // 
            this.aItemEndDate.Checked = false;
            this.aItemEndDate.CustomFormat = "yyyy/MM/dd";
            this.aItemEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aItemEndDate.Location = new System.Drawing.Point(919, 3);
            this.aItemEndDate.Name = "aItemEndDate";
            this.aItemEndDate.ShowCheckBox = true;
            this.aItemEndDate.Size = new System.Drawing.Size(143, 28);
            this.aItemEndDate.TabIndex = 7;
            // 
            // aItemStartDate
            // 
            this.aItemStartDate.Checked = false;
            this.aItemStartDate.CustomFormat = "yyyy/MM/dd";
            this.aItemStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aItemStartDate.Location = new System.Drawing.Point(754, 3);
            this.aItemStartDate.Name = "aItemStartDate";
            this.aItemStartDate.ShowCheckBox = true;
            this.aItemStartDate.Size = new System.Drawing.Size(143, 28);
            this.aItemStartDate.TabIndex = 6;
            // 
            // aItemPrice
            // 
            this.aItemPrice.AllowDecimal = true;
            this.aItemPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aItemPrice.Location = new System.Drawing.Point(123, 3);
            this.aItemPrice.Name = "aItemPrice";
            this.aItemPrice.Size = new System.Drawing.Size(112, 28);
            this.aItemPrice.TabIndex = 1;
            this.aItemPrice.Text = "0";
            this.aItemPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aItemPrice.TextChanged += new System.EventHandler(this.OnItemAmountChanged);
            // 
            // aItemQty
            // 
            this.aItemQty.AllowDecimal = false;
            this.aItemQty.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aItemQty.Location = new System.Drawing.Point(255, 3);
            this.aItemQty.Name = "aItemQty";
            this.aItemQty.Size = new System.Drawing.Size(78, 28);
            this.aItemQty.TabIndex = 2;
            this.aItemQty.Text = "0";
            this.aItemQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aItemQty.TextChanged += new System.EventHandler(this.OnItemAmountChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(901, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(16, 20);
            this.label7.TabIndex = 65;
            this.label7.Text = "-";
            // 
            // aItemAmount
            // 
            this.aItemAmount.AllowDecimal = true;
            this.aItemAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aItemAmount.Location = new System.Drawing.Point(418, 3);
            this.aItemAmount.Name = "aItemAmount";
            this.aItemAmount.Size = new System.Drawing.Size(118, 28);
            this.aItemAmount.TabIndex = 4;
            this.aItemAmount.Text = "0";
            this.aItemAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(237, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 20);
            this.label6.TabIndex = 65;
            this.label6.Text = "x";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(377, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "=";
            // 
            // aRemarkPanel
            // 
            this.aRemarkPanel.Controls.Add(this.aRemark);
            this.aRemarkPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aRemarkPanel.Location = new System.Drawing.Point(0, 76);
            this.aRemarkPanel.Name = "aRemarkPanel";
            this.aRemarkPanel.Size = new System.Drawing.Size(1086, 38);
            this.aRemarkPanel.TabIndex = 2;
            this.aRemarkPanel.Visible = false;
            // 
            // aAmountPanel
            // 
            this.aAmountPanel.Controls.Add(this.aAmountName);
            this.aAmountPanel.Controls.Add(this.aAmountUnit);
            this.aAmountPanel.Controls.Add(this.label3);
            this.aAmountPanel.Controls.Add(this.aAmount);
            this.aAmountPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aAmountPanel.Location = new System.Drawing.Point(0, 38);
            this.aAmountPanel.Name = "aAmountPanel";
            this.aAmountPanel.Size = new System.Drawing.Size(1086, 38);
            this.aAmountPanel.TabIndex = 1;
            this.aAmountPanel.Visible = false;
            // 
            // aAmountName
            // 
            this.aAmountName.FormattingEnabled = true;
            this.aAmountName.Location = new System.Drawing.Point(3, 4);
            this.aAmountName.Name = "aAmountName";
            this.aAmountName.Size = new System.Drawing.Size(276, 28);
            this.aAmountName.TabIndex = 0;
            // 
            // aAmountUnit
            // 
            this.aAmountUnit.FormattingEnabled = true;
            this.aAmountUnit.Items.AddRange(new object[] {
            "月",
            "日",
            "年",
            "張",
            "個",
            "件",
            "度",
            "項"});
            this.aAmountUnit.Location = new System.Drawing.Point(456, 4);
            this.aAmountUnit.Name = "aAmountUnit";
            this.aAmountUnit.Size = new System.Drawing.Size(58, 28);
            this.aAmountUnit.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(285, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 20);
            this.label3.TabIndex = 60;
            this.label3.Text = "=";
            // 
            // aAmount
            // 
            this.aAmount.AllowDecimal = true;
            this.aAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aAmount.Location = new System.Drawing.Point(312, 4);
            this.aAmount.Name = "aAmount";
            this.aAmount.Size = new System.Drawing.Size(138, 28);
            this.aAmount.TabIndex = 1;
            this.aAmount.Text = "0";
            this.aAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aPricePanel
            // 
            this.aPricePanel.Controls.Add(this.aUnit);
            this.aPricePanel.Controls.Add(this.aPrice);
            this.aPricePanel.Controls.Add(this.label2);
            this.aPricePanel.Controls.Add(this.aQty);
            this.aPricePanel.Controls.Add(this.label1);
            this.aPricePanel.Controls.Add(this.aTotal);
            this.aPricePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aPricePanel.Location = new System.Drawing.Point(0, 0);
            this.aPricePanel.Name = "aPricePanel";
            this.aPricePanel.Size = new System.Drawing.Size(1086, 38);
            this.aPricePanel.TabIndex = 0;
            // 
            // aUnit
            // 
            this.aUnit.FormattingEnabled = true;
            this.aUnit.Items.AddRange(new object[] {
            "月",
            "日",
            "年",
            "張",
            "個",
            "件",
            "度",
            "項"});
            this.aUnit.Location = new System.Drawing.Point(221, 4);
            this.aUnit.Name = "aUnit";
            this.aUnit.Size = new System.Drawing.Size(58, 28);
            this.aUnit.TabIndex = 3;
            // 
            // aPrice
            // 
            this.aPrice.AllowDecimal = true;
            this.aPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aPrice.Location = new System.Drawing.Point(3, 4);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(114, 28);
            this.aPrice.TabIndex = 0;
            this.aPrice.Text = "0";
            this.aPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice.TextChanged += new System.EventHandler(this.aPrice_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(285, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "=";
            // 
            // aQty
            // 
            this.aQty.AllowDecimal = false;
            this.aQty.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aQty.Location = new System.Drawing.Point(139, 4);
            this.aQty.Name = "aQty";
            this.aQty.Size = new System.Drawing.Size(78, 28);
            this.aQty.TabIndex = 2;
            this.aQty.Text = "0";
            this.aQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aQty.TextChanged += new System.EventHandler(this.aQty_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(120, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 20);
            this.label1.TabIndex = 59;
            this.label1.Text = "x";
            // 
            // aTotal
            // 
            this.aTotal.AllowDecimal = true;
            this.aTotal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aTotal.Location = new System.Drawing.Point(312, 4);
            this.aTotal.Name = "aTotal";
            this.aTotal.Size = new System.Drawing.Size(138, 28);
            this.aTotal.TabIndex = 2;
            this.aTotal.Text = "0";
            this.aTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(3, 6);
            this.aRemark.Name = "aRemark";
            this.aRemark.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aRemark.Size = new System.Drawing.Size(276, 20);
            this.aRemark.TabIndex = 63;
            // 
            // FloorPlanContractExtraItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainPanel);
            this.Controls.Add(this.aCaption);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FloorPlanContractExtraItem";
            this.Size = new System.Drawing.Size(1166, 157);
            this.aMainPanel.ResumeLayout(false);
            this.aItemPanel.ResumeLayout(false);
            this.aItemPanel.PerformLayout();
            this.aRemarkPanel.ResumeLayout(false);
            this.aAmountPanel.ResumeLayout(false);
            this.aAmountPanel.PerformLayout();
            this.aPricePanel.ResumeLayout(false);
            this.aPricePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aRemark.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private memdb.controls.numberinput aTotal;
        private memdb.controls.numberinput aQty;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.Label aCaption;
        private System.Windows.Forms.Panel aMainPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel aPricePanel;
        private System.Windows.Forms.Panel aAmountPanel;
        private System.Windows.Forms.Label label3;
        private memdb.controls.numberinput aAmount;
        private System.Windows.Forms.Panel aRemarkPanel;
        private System.Windows.Forms.Panel aItemPanel;
        private memdb.controls.numberinput aItemPrice;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aItemQty;
        private System.Windows.Forms.Label label6;
        private memdb.controls.numberinput aItemAmount;
        private System.Windows.Forms.DateTimePicker aItemEndDate;
        private System.Windows.Forms.DateTimePicker aItemStartDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox aItemCaption;
        private System.Windows.Forms.ComboBox aItemUnit;
        private System.Windows.Forms.TextBox aItemText2;
        private System.Windows.Forms.ComboBox aUnit;
        private System.Windows.Forms.ComboBox aAmountUnit;
        private System.Windows.Forms.ComboBox aAmountName;
        private DevExpress.XtraEditors.ComboBoxEdit aRemark;
    }
}
