namespace rental.Master
{
    partial class FloorPlanChangeForm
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
            this.aClose = new System.Windows.Forms.Button();
            this.aSave = new System.Windows.Forms.Button();
            this.aCaption = new System.Windows.Forms.Label();
            this.aOldCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aNewCode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // aClose
            // 
            this.aClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aClose.Location = new System.Drawing.Point(377, 208);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(108, 34);
            this.aClose.TabIndex = 4;
            this.aClose.TabStop = false;
            this.aClose.Text = "取消";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new System.EventHandler(this.aClose_Click);
            // 
            // aSave
            // 
            this.aSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aSave.Location = new System.Drawing.Point(253, 208);
            this.aSave.Name = "aSave";
            this.aSave.Size = new System.Drawing.Size(108, 34);
            this.aSave.TabIndex = 3;
            this.aSave.TabStop = false;
            this.aSave.Text = "更改";
            this.aSave.UseVisualStyleBackColor = true;
            this.aSave.Click += new System.EventHandler(this.aSave_Click);
            // 
            // aCaption
            // 
            this.aCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.aCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCaption.Location = new System.Drawing.Point(12, 9);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(473, 35);
            this.aCaption.TabIndex = 0;
            this.aCaption.Text = "-";
            this.aCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aOldCode
            // 
            this.aOldCode.Location = new System.Drawing.Point(79, 65);
            this.aOldCode.Name = "aOldCode";
            this.aOldCode.ReadOnly = true;
            this.aOldCode.Size = new System.Drawing.Size(150, 28);
            this.aOldCode.TabIndex = 1;
            this.aOldCode.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "舊編號:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(252, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "新編號:";
            // 
            // aNewCode
            // 
            this.aNewCode.Location = new System.Drawing.Point(319, 65);
            this.aNewCode.Name = "aNewCode";
            this.aNewCode.Size = new System.Drawing.Size(150, 28);
            this.aNewCode.TabIndex = 2;
            // 
            // FloorPlanChangeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 254);
            this.Controls.Add(this.aNewCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aOldCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.aSave);
            this.Controls.Add(this.aClose);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FloorPlanChangeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "平面圖轉換";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button aClose;
        private System.Windows.Forms.Button aSave;
        private System.Windows.Forms.Label aCaption;
        private System.Windows.Forms.TextBox aOldCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aNewCode;
    }
}
