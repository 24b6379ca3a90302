namespace rental.Master
{
    partial class UserEdit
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
            this.aLogin = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aPrintName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aEnabled = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aSecurity = new rental.Master.UserSecurity();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 100;
            this.label1.Text = "登入名稱:";
            // 
            // aLogin
            // 
            this.aLogin.Location = new System.Drawing.Point(130, 15);
            this.aLogin.Name = "aLogin";
            this.aLogin.Size = new System.Drawing.Size(450, 28);
            this.aLogin.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 57);
            this.label2.Name = "label2";
            this.label2.TabIndex = 101;
            this.label2.Text = "密碼:";
            // 
            // aPassword
            // 
            this.aPassword.Location = new System.Drawing.Point(130, 53);
            this.aPassword.Name = "aPassword";
            this.aPassword.Size = new System.Drawing.Size(450, 28);
            this.aPassword.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 95);
            this.label3.Name = "label3";
            this.label3.TabIndex = 102;
            this.label3.Text = "姓名:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 91);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(450, 28);
            this.aName.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 133);
            this.label4.Name = "label4";
            this.label4.TabIndex = 103;
            this.label4.Text = "列印名稱:";
            // 
            // aPrintName
            // 
            this.aPrintName.Location = new System.Drawing.Point(130, 129);
            this.aPrintName.Name = "aPrintName";
            this.aPrintName.Size = new System.Drawing.Size(450, 28);
            this.aPrintName.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 171);
            this.label5.Name = "label5";
            this.label5.TabIndex = 104;
            this.label5.Text = "狀態:";
            // 
            // aEnabled
            // 
            this.aEnabled.Location = new System.Drawing.Point(130, 167);
            this.aEnabled.Name = "aEnabled";
            this.aEnabled.Size = new System.Drawing.Size(450, 28);
            this.aEnabled.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 209);
            this.label6.Name = "label6";
            this.label6.TabIndex = 105;
            this.label6.Text = "權限:";
            // 
            // aSecurity
            // 
            this.aSecurity.Location = new System.Drawing.Point(130, 205);
            this.aSecurity.Name = "aSecurity";
            this.aSecurity.Size = new System.Drawing.Size(450, 330);
            this.aSecurity.TabIndex = 5;
            this.aPassword.PasswordChar = '*';
            this.aEnabled.Text = "可用";
            // 
            // UserEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aPrintName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aEnabled);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aSecurity);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UserEdit";
            this.Size = new System.Drawing.Size(600, 560);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aLogin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aPrintName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox aEnabled;
        private System.Windows.Forms.Label label6;
        private rental.Master.UserSecurity aSecurity;
    }
}
