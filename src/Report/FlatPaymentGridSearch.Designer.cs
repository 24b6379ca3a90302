namespace rental.Report
{
    partial class FlatPaymentGridSearch
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatPaymentGridSearch));
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aInvoiceCode = new System.Windows.Forms.TextBox();
            this.aInvoiceCodeCaption = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aDateStart = new System.Windows.Forms.DateTimePicker();
            this.aDateEnd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.aPaidDateCaption = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.aContractNo = new System.Windows.Forms.TextBox();
            this.aSearch = new memdb.controls.button();
            this.aItemGroupCaption = new System.Windows.Forms.Label();
            this.aItemGroup = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // aCustomerName
            // 
            this.aCustomerName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerName.Location = new System.Drawing.Point(746, 12);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(149, 28);
            this.aCustomerName.TabIndex = 3;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label4.Location = new System.Drawing.Point(669, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 69;
            this.label4.Text = "客戶名稱:";
            // 
            // aInvoiceCode
            // 
            this.aInvoiceCode.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aInvoiceCode.Location = new System.Drawing.Point(86, 11);
            this.aInvoiceCode.Name = "aInvoiceCode";
            this.aInvoiceCode.Size = new System.Drawing.Size(149, 28);
            this.aInvoiceCode.TabIndex = 0;
            this.aInvoiceCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aInvoiceCodeCaption
            // 
            this.aInvoiceCodeCaption.AutoSize = true;
            this.aInvoiceCodeCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aInvoiceCodeCaption.Location = new System.Drawing.Point(3, 15);
            this.aInvoiceCodeCaption.Name = "aInvoiceCodeCaption";
            this.aInvoiceCodeCaption.Size = new System.Drawing.Size(77, 20);
            this.aInvoiceCodeCaption.TabIndex = 70;
            this.aInvoiceCodeCaption.Text = "收據編號:";
            // 
            // aCode
            // 
            this.aCode.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCode.Location = new System.Drawing.Point(289, 11);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(149, 28);
            this.aCode.TabIndex = 1;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label2.Location = new System.Drawing.Point(244, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 67;
            this.label2.Text = "編號:";
            // 
            // aDateStart
            // 
            this.aDateStart.CustomFormat = "yyyy/MM/dd";
            this.aDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateStart.Location = new System.Drawing.Point(86, 44);
            this.aDateStart.Name = "aDateStart";
            this.aDateStart.Size = new System.Drawing.Size(130, 28);
            this.aDateStart.TabIndex = 4;
            // 
            // aDateEnd
            // 
            this.aDateEnd.CustomFormat = "yyyy/MM/dd";
            this.aDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDateEnd.Location = new System.Drawing.Point(244, 44);
            this.aDateEnd.Name = "aDateEnd";
            this.aDateEnd.Size = new System.Drawing.Size(130, 28);
            this.aDateEnd.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label3.Location = new System.Drawing.Point(222, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 20);
            this.label3.TabIndex = 70;
            this.label3.Text = "-";
            // 
            // aPaidDateCaption
            // 
            this.aPaidDateCaption.AutoSize = true;
            this.aPaidDateCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aPaidDateCaption.Location = new System.Drawing.Point(3, 48);
            this.aPaidDateCaption.Name = "aPaidDateCaption";
            this.aPaidDateCaption.Size = new System.Drawing.Size(77, 20);
            this.aPaidDateCaption.TabIndex = 70;
            this.aPaidDateCaption.Text = "繳款日期:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label6.Location = new System.Drawing.Point(440, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 70;
            this.label6.Text = "租約號碼:";
            // 
            // aContractNo
            // 
            this.aContractNo.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aContractNo.Location = new System.Drawing.Point(518, 11);
            this.aContractNo.Name = "aContractNo";
            this.aContractNo.Size = new System.Drawing.Size(149, 28);
            this.aContractNo.TabIndex = 2;
            this.aContractNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(808, 44);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 6;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aItemGroupCaption
            // 
            this.aItemGroupCaption.AutoSize = true;
            this.aItemGroupCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aItemGroupCaption.Location = new System.Drawing.Point(440, 48);
            this.aItemGroupCaption.Name = "aItemGroupCaption";
            this.aItemGroupCaption.Size = new System.Drawing.Size(73, 20);
            this.aItemGroupCaption.TabIndex = 71;
            this.aItemGroupCaption.Text = "項目類別";
            this.aItemGroupCaption.Visible = false;
            // 
            // aItemGroup
            // 
            this.aItemGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aItemGroup.FormattingEnabled = true;
            this.aItemGroup.Location = new System.Drawing.Point(519, 44);
            this.aItemGroup.Name = "aItemGroup";
            this.aItemGroup.Size = new System.Drawing.Size(148, 28);
            this.aItemGroup.TabIndex = 72;
            this.aItemGroup.Visible = false;
            this.aItemGroup.SelectedIndexChanged += new System.EventHandler(this.aItemGroup_SelectedIndexChanged);
            // 
            // FlatPaymentGridSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aItemGroup);
            this.Controls.Add(this.aItemGroupCaption);
            this.Controls.Add(this.aDateEnd);
            this.Controls.Add(this.aDateStart);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aContractNo);
            this.Controls.Add(this.aInvoiceCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aPaidDateCaption);
            this.Controls.Add(this.aInvoiceCodeCaption);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aSearch);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatPaymentGridSearch";
            this.Size = new System.Drawing.Size(900, 89);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aInvoiceCode;
        private System.Windows.Forms.Label aInvoiceCodeCaption;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private memdb.controls.button aSearch;
        private System.Windows.Forms.DateTimePicker aDateStart;
        private System.Windows.Forms.DateTimePicker aDateEnd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label aPaidDateCaption;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aContractNo;
        private System.Windows.Forms.Label aItemGroupCaption;
        private System.Windows.Forms.ComboBox aItemGroup;
    }
}
