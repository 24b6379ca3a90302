namespace rental.Master
{
    partial class BankEdit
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
            this.aName = new System.Windows.Forms.TextBox();
            this.aOtherName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.aIndex = new memdb.controls.numberinput();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(97, 15);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(300, 28);
            this.aName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "其他名稱:";
            // 
            // aOtherName
            // 
            this.aOtherName.Location = new System.Drawing.Point(97, 51);
            this.aOtherName.Name = "aOtherName";
            this.aOtherName.Size = new System.Drawing.Size(300, 28);
            this.aOtherName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "次序:";
            // 
            // aIndex
            // 
            this.aIndex.AllowDecimal = false;
            this.aIndex.AllowEmpty = false;
            this.aIndex.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aIndex.Location = new System.Drawing.Point(97, 87);
            this.aIndex.Name = "aIndex";
            this.aIndex.Size = new System.Drawing.Size(90, 28);
            this.aIndex.TabIndex = 2;
            this.aIndex.Text = "0";
            this.aIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BankEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aIndex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aOtherName);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "BankEdit";
            this.Size = new System.Drawing.Size(420, 135);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.TextBox aOtherName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private memdb.controls.numberinput aIndex;
    }
}
