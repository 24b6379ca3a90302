namespace rental.Master
{
    partial class OwnerEdit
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
            this.aName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aOtherName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aOtherName2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aContact = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aTel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aFax = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aAddress = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aBank = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aFPS = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 100;
            this.label1.Text = "英文名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 15);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(450, 28);
            this.aName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 57);
            this.label2.Name = "label2";
            this.label2.TabIndex = 101;
            this.label2.Text = "中文名稱:";
            // 
            // aOtherName
            // 
            this.aOtherName.Location = new System.Drawing.Point(130, 53);
            this.aOtherName.Name = "aOtherName";
            this.aOtherName.Size = new System.Drawing.Size(450, 28);
            this.aOtherName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 95);
            this.label3.Name = "label3";
            this.label3.TabIndex = 102;
            this.label3.Text = "收款人名稱:";
            // 
            // aOtherName2
            // 
            this.aOtherName2.Location = new System.Drawing.Point(130, 91);
            this.aOtherName2.Name = "aOtherName2";
            this.aOtherName2.Size = new System.Drawing.Size(450, 28);
            this.aOtherName2.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 133);
            this.label4.Name = "label4";
            this.label4.TabIndex = 103;
            this.label4.Text = "聯絡人:";
            // 
            // aContact
            // 
            this.aContact.Location = new System.Drawing.Point(130, 129);
            this.aContact.Name = "aContact";
            this.aContact.Size = new System.Drawing.Size(450, 28);
            this.aContact.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 171);
            this.label5.Name = "label5";
            this.label5.TabIndex = 104;
            this.label5.Text = "電話:";
            // 
            // aTel
            // 
            this.aTel.Location = new System.Drawing.Point(130, 167);
            this.aTel.Name = "aTel";
            this.aTel.Size = new System.Drawing.Size(450, 28);
            this.aTel.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 209);
            this.label6.Name = "label6";
            this.label6.TabIndex = 105;
            this.label6.Text = "傳真:";
            // 
            // aFax
            // 
            this.aFax.Location = new System.Drawing.Point(130, 205);
            this.aFax.Name = "aFax";
            this.aFax.Size = new System.Drawing.Size(450, 28);
            this.aFax.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 247);
            this.label7.Name = "label7";
            this.label7.TabIndex = 106;
            this.label7.Text = "電郵:";
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(130, 243);
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(450, 28);
            this.aEmail.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 285);
            this.label8.Name = "label8";
            this.label8.TabIndex = 107;
            this.label8.Text = "地址:";
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(130, 281);
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(450, 80);
            this.aAddress.TabIndex = 7;
            this.aAddress.Multiline = true;
            this.aAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 375);
            this.label9.Name = "label9";
            this.label9.TabIndex = 108;
            this.label9.Text = "銀行資料:";
            // 
            // aBank
            // 
            this.aBank.Location = new System.Drawing.Point(130, 371);
            this.aBank.Name = "aBank";
            this.aBank.Size = new System.Drawing.Size(450, 60);
            this.aBank.TabIndex = 8;
            this.aBank.Multiline = true;
            this.aBank.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 445);
            this.label10.Name = "label10";
            this.label10.TabIndex = 109;
            this.label10.Text = "轉數快:";
            // 
            // aFPS
            // 
            this.aFPS.Location = new System.Drawing.Point(130, 441);
            this.aFPS.Name = "aFPS";
            this.aFPS.Size = new System.Drawing.Size(450, 28);
            this.aFPS.TabIndex = 9;

            // 
            // OwnerEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aOtherName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aOtherName2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aContact);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aTel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aFax);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aEmail);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aAddress);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aBank);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aFPS);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "OwnerEdit";
            this.Size = new System.Drawing.Size(600, 494);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aOtherName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aOtherName2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aContact;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aTel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aFax;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox aEmail;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aAddress;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox aBank;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aFPS;
    }
}
