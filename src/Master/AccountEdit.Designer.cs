namespace rental.Master
{
    partial class AccountEdit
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
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aOtherName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aGroup = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aDefault = new memdb.controls.numberinput();
            this.label6 = new System.Windows.Forms.Label();
            this.aFormat = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 100;
            this.label1.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(130, 15);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(370, 28);
            this.aCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 57);
            this.label2.Name = "label2";
            this.label2.TabIndex = 101;
            this.label2.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 53);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(370, 28);
            this.aName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 95);
            this.label3.Name = "label3";
            this.label3.TabIndex = 102;
            this.label3.Text = "其他名稱:";
            // 
            // aOtherName
            // 
            this.aOtherName.Location = new System.Drawing.Point(130, 91);
            this.aOtherName.Name = "aOtherName";
            this.aOtherName.Size = new System.Drawing.Size(370, 28);
            this.aOtherName.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 133);
            this.label4.Name = "label4";
            this.label4.TabIndex = 103;
            this.label4.Text = "類別:";
            // 
            // aGroup
            // 
            this.aGroup.Location = new System.Drawing.Point(130, 129);
            this.aGroup.Name = "aGroup";
            this.aGroup.Size = new System.Drawing.Size(370, 28);
            this.aGroup.TabIndex = 3;
            this.aGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 171);
            this.label5.Name = "label5";
            this.label5.TabIndex = 104;
            this.label5.Text = "預設金額:";
            // 
            // aDefault
            // 
            this.aDefault.Location = new System.Drawing.Point(130, 167);
            this.aDefault.Name = "aDefault";
            this.aDefault.Size = new System.Drawing.Size(120, 28);
            this.aDefault.TabIndex = 4;
            this.aDefault.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 209);
            this.label6.Name = "label6";
            this.label6.TabIndex = 105;
            this.label6.Text = "名稱格式:";
            // 
            // aFormat
            // 
            this.aFormat.Location = new System.Drawing.Point(130, 205);
            this.aFormat.Name = "aFormat";
            this.aFormat.Size = new System.Drawing.Size(370, 28);
            this.aFormat.TabIndex = 5;

            // 
            // AccountEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aOtherName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aGroup);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aDefault);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aFormat);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "AccountEdit";
            this.Size = new System.Drawing.Size(520, 258);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aOtherName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox aGroup;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aDefault;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aFormat;
    }
}
