namespace rental.Master
{
	partial class ExpiryEdit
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
			this.aBackColor = new DevExpress.XtraEditors.ColorPickEdit();
			this.aForeColor = new DevExpress.XtraEditors.ColorPickEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.aPresetColorControl = new rental.General.PresetColorControl();
			this.aName = new System.Windows.Forms.TextBox();
			this.aCodeCaption = new System.Windows.Forms.Label();
			this.aDays = new memdb.controls.numberinput();
			this.label2 = new System.Windows.Forms.Label();
			this.aRemark = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.aScope = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.aBackColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aForeColor.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// aBackColor
			// 
			this.aBackColor.EditValue = System.Drawing.Color.Empty;
			this.aBackColor.Location = new System.Drawing.Point(101, 82);
			this.aBackColor.Name = "aBackColor";
			this.aBackColor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aBackColor.Properties.Appearance.Options.UseFont = true;
			this.aBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aBackColor.Size = new System.Drawing.Size(202, 26);
			this.aBackColor.TabIndex = 2;
			// 
			// aForeColor
			// 
			this.aForeColor.EditValue = System.Drawing.Color.Empty;
			this.aForeColor.Location = new System.Drawing.Point(101, 50);
			this.aForeColor.Name = "aForeColor";
			this.aForeColor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aForeColor.Properties.Appearance.Options.UseFont = true;
			this.aForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.aForeColor.Size = new System.Drawing.Size(202, 26);
			this.aForeColor.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 84);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 20);
			this.label5.TabIndex = 53;
			this.label5.Text = "背景顏色:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 20);
			this.label1.TabIndex = 54;
			this.label1.Text = "文字顏色:";
			// 
			// aPresetColorControl
			// 
			this.aPresetColorControl.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.aPresetColorControl.Location = new System.Drawing.Point(101, 116);
			this.aPresetColorControl.Margin = new System.Windows.Forms.Padding(5);
			this.aPresetColorControl.Name = "aPresetColorControl";
			this.aPresetColorControl.Size = new System.Drawing.Size(382, 42);
			this.aPresetColorControl.TabIndex = 3;
			this.aPresetColorControl.ColorClicked += new System.EventHandler<rental.General.PresetColorControl.ColorClickedArgs>(this.aPresetColorControl_ColorClicked);
			// 
			// aName
			// 
			this.aName.Location = new System.Drawing.Point(101, 15);
			this.aName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.aName.Name = "aName";
			this.aName.Size = new System.Drawing.Size(202, 28);
			this.aName.TabIndex = 0;
			// 
			// aCodeCaption
			// 
			this.aCodeCaption.AutoSize = true;
			this.aCodeCaption.Location = new System.Drawing.Point(16, 18);
			this.aCodeCaption.Name = "aCodeCaption";
			this.aCodeCaption.Size = new System.Drawing.Size(45, 20);
			this.aCodeCaption.TabIndex = 57;
			this.aCodeCaption.Text = "名稱:";
			// 
			// aDays
			// 
			this.aDays.AllowDecimal = true;
			this.aDays.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.aDays.Location = new System.Drawing.Point(101, 162);
			this.aDays.Name = "aDays";
			this.aDays.Size = new System.Drawing.Size(78, 28);
			this.aDays.TabIndex = 4;
			this.aDays.Text = "0";
			this.aDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 166);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 20);
			this.label2.TabIndex = 59;
			this.label2.Text = "到期日數:";
			// 
			// aRemark
			// 
			this.aRemark.Location = new System.Drawing.Point(101, 203);
			this.aRemark.Multiline = true;
			this.aRemark.Name = "aRemark";
			this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.aRemark.Size = new System.Drawing.Size(315, 75);
			this.aRemark.TabIndex = 6;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(16, 206);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(45, 20);
			this.label29.TabIndex = 61;
			this.label29.Text = "備註:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(199, 166);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 20);
			this.label3.TabIndex = 62;
			this.label3.Text = "類別:";
			// 
			// aScope
			// 
			this.aScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aScope.FormattingEnabled = true;
			this.aScope.Location = new System.Drawing.Point(250, 162);
			this.aScope.Name = "aScope";
			this.aScope.Size = new System.Drawing.Size(166, 28);
			this.aScope.TabIndex = 5;
			// 
			// ExpiryEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.aScope);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.aRemark);
			this.Controls.Add(this.label29);
			this.Controls.Add(this.aDays);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.aName);
			this.Controls.Add(this.aCodeCaption);
			this.Controls.Add(this.aBackColor);
			this.Controls.Add(this.aForeColor);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.aPresetColorControl);
			this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "ExpiryEdit";
			this.Size = new System.Drawing.Size(503, 304);
			((System.ComponentModel.ISupportInitialize)(this.aBackColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aForeColor.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.ColorPickEdit aBackColor;
		private DevExpress.XtraEditors.ColorPickEdit aForeColor;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private rental.General.PresetColorControl aPresetColorControl;
		private System.Windows.Forms.TextBox aName;
		private System.Windows.Forms.Label aCodeCaption;
		private memdb.controls.numberinput aDays;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox aRemark;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox aScope;
	}
}
