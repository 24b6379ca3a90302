namespace rental.Master
{
    partial class BuildingEdit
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
            this.aAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 100;
            this.label1.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 15);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(370, 28);
            this.aName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 57);
            this.label2.Name = "label2";
            this.label2.TabIndex = 101;
            this.label2.Text = "地址:";
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(130, 53);
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(370, 80);
            this.aAddress.TabIndex = 1;
            this.aAddress.Multiline = true;
            this.aAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;

            // 
            // BuildingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aAddress);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "BuildingEdit";
            this.Size = new System.Drawing.Size(520, 158);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aAddress;
    }
}
