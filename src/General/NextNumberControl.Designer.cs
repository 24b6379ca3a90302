namespace rental.General
{
	partial class NextNumberControl
	{
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 元件設計工具產生的程式碼

		/// <summary> 
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼
		/// 編輯器修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.aNumber = new memdb.controls.numberinput();
			this.aPrefix = new System.Windows.Forms.Label();
			this.aCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// aNumber
			// 
			this.aNumber.Location = new System.Drawing.Point(158, 1);
			this.aNumber.Name = "aNumber";
			this.aNumber.Size = new System.Drawing.Size(136, 28);
			this.aNumber.TabIndex = 2;
			this.aNumber.Text = "0";
			// 
			// aPrefix
			// 
			this.aPrefix.Location = new System.Drawing.Point(101, 5);
			this.aPrefix.Name = "aPrefix";
			this.aPrefix.Size = new System.Drawing.Size(51, 20);
			this.aPrefix.TabIndex = 4;
			this.aPrefix.Text = "Prefix";
			this.aPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// aCaption
			// 
			this.aCaption.AutoSize = true;
			this.aCaption.Location = new System.Drawing.Point(4, 5);
			this.aCaption.Name = "aCaption";
			this.aCaption.Size = new System.Drawing.Size(73, 20);
			this.aCaption.TabIndex = 3;
			this.aCaption.Text = "Caption:";
			// 
			// NextNumberControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.aNumber);
			this.Controls.Add(this.aPrefix);
			this.Controls.Add(this.aCaption);
			this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "NextNumberControl";
			this.Size = new System.Drawing.Size(298, 36);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label aPrefix;
		private System.Windows.Forms.Label aCaption;
		private memdb.controls.numberinput aNumber;
	}
}
