namespace rental.Master
{
    partial class StatusEdit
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
            this.aForeColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.aBackColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.aPresetColorControl = new rental.General.PresetColorControl();
            this.label5 = new System.Windows.Forms.Label();
            this.aIndex = new memdb.controls.numberinput();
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
            this.aName.Size = new System.Drawing.Size(410, 28);
            this.aName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 57);
            this.label2.Name = "label2";
            this.label2.TabIndex = 101;
            this.label2.Text = "字體顏色:";
            // 
            // aForeColor
            // 
            this.aForeColor.Location = new System.Drawing.Point(130, 53);
            this.aForeColor.Name = "aForeColor";
            this.aForeColor.Size = new System.Drawing.Size(410, 26);
            this.aForeColor.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 93);
            this.label3.Name = "label3";
            this.label3.TabIndex = 102;
            this.label3.Text = "背景顏色:";
            // 
            // aBackColor
            // 
            this.aBackColor.Location = new System.Drawing.Point(130, 89);
            this.aBackColor.Name = "aBackColor";
            this.aBackColor.Size = new System.Drawing.Size(410, 26);
            this.aBackColor.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 129);
            this.label4.Name = "label4";
            this.label4.TabIndex = 103;
            this.label4.Text = "預設顏色:";
            // 
            // aPresetColorControl
            // 
            this.aPresetColorControl.Location = new System.Drawing.Point(130, 125);
            this.aPresetColorControl.Name = "aPresetColorControl";
            this.aPresetColorControl.Size = new System.Drawing.Size(410, 42);
            this.aPresetColorControl.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 181);
            this.label5.Name = "label5";
            this.label5.TabIndex = 104;
            this.label5.Text = "排序:";
            // 
            // aIndex
            // 
            this.aIndex.Location = new System.Drawing.Point(130, 177);
            this.aIndex.Name = "aIndex";
            this.aIndex.Size = new System.Drawing.Size(120, 28);
            this.aIndex.TabIndex = 4;
            this.aIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPresetColorControl.ColorClicked += new System.EventHandler<rental.General.PresetColorControl.ColorClickedArgs>(this.aPresetColorControl_ColorClicked);
            // 
            // StatusEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aForeColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aBackColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aPresetColorControl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aIndex);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "StatusEdit";
            this.Size = new System.Drawing.Size(560, 230);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ColorPickEdit aForeColor;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ColorPickEdit aBackColor;
        private System.Windows.Forms.Label label4;
        private rental.General.PresetColorControl aPresetColorControl;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aIndex;
    }
}
