namespace rental.Report {
    partial class FlatOutstandingButtonSearch {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatOutstandingButtonSearch));
            this.aInvoiceEdit = new memdb.controls.button();
            this.aInvoiceList = new memdb.controls.button();
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.aRefresh = new System.Windows.Forms.Button();
            this.aDayCount = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aRefreshEdit = new memdb.controls.button();
            this.aContractEdit = new memdb.controls.button();
            this.label2 = new System.Windows.Forms.Label();
            this.aTemplate = new rental.Master.TemplateListControl();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aInvoiceEdit
            // 
            this.aInvoiceEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceEdit.BackgroundImage")));
            this.aInvoiceEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aInvoiceEdit.Caption = "繳款";
            this.aInvoiceEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aInvoiceEdit.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aInvoiceEdit.Key = null;
            this.aInvoiceEdit.Location = new System.Drawing.Point(3, 12);
            this.aInvoiceEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aInvoiceEdit.Name = "aInvoiceEdit";
            this.aInvoiceEdit.ShortcutKey = System.Windows.Forms.Keys.F3;
            this.aInvoiceEdit.Size = new System.Drawing.Size(110, 56);
            this.aInvoiceEdit.TabIndex = 0;
            this.aInvoiceEdit.Text = "繳款 F3";
            this.aInvoiceEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aInvoiceEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aInvoiceEdit.UseVisualStyleBackColor = false;
            this.aInvoiceEdit.WidthCount = 1;
            this.aInvoiceEdit.Click += new System.EventHandler(this.aInvoiceEdit_Click);
            // 
            // aInvoiceList
            // 
            this.aInvoiceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceList.BackgroundImage")));
            this.aInvoiceList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aInvoiceList.Caption = "繳款記錄";
            this.aInvoiceList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aInvoiceList.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aInvoiceList.Key = null;
            this.aInvoiceList.Location = new System.Drawing.Point(119, 12);
            this.aInvoiceList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aInvoiceList.Name = "aInvoiceList";
            this.aInvoiceList.ShortcutKey = System.Windows.Forms.Keys.F4;
            this.aInvoiceList.Size = new System.Drawing.Size(110, 56);
            this.aInvoiceList.TabIndex = 1;
            this.aInvoiceList.Text = "繳款記錄 F4";
            this.aInvoiceList.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aInvoiceList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aInvoiceList.UseVisualStyleBackColor = false;
            this.aInvoiceList.WidthCount = 1;
            this.aInvoiceList.Click += new System.EventHandler(this.aInvoiceList_Click);
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aRefresh);
            this.aCommandPanel.Controls.Add(this.aDayCount);
            this.aCommandPanel.Controls.Add(this.label2);
            this.aCommandPanel.Controls.Add(this.label1);
            this.aCommandPanel.Controls.Add(this.aRefreshEdit);
            this.aCommandPanel.Controls.Add(this.aContractEdit);
            this.aCommandPanel.Controls.Add(this.aInvoiceList);
            this.aCommandPanel.Controls.Add(this.aInvoiceEdit);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 0);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(361, 152);
            this.aCommandPanel.TabIndex = 0;
            this.aCommandPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.aCommandPanel_Paint);
            // 
            // aRefresh
            // 
            this.aRefresh.Location = new System.Drawing.Point(179, 88);
            this.aRefresh.Name = "aRefresh";
            this.aRefresh.Size = new System.Drawing.Size(104, 28);
            this.aRefresh.TabIndex = 6;
            this.aRefresh.TabStop = false;
            this.aRefresh.Text = "更新資料";
            this.aRefresh.UseVisualStyleBackColor = true;
            this.aRefresh.Click += new System.EventHandler(this.aRefresh_Click);
            // 
            // aDayCount
            // 
            this.aDayCount.FormattingEnabled = true;
            this.aDayCount.Location = new System.Drawing.Point(82, 88);
            this.aDayCount.Name = "aDayCount";
            this.aDayCount.Size = new System.Drawing.Size(86, 28);
            this.aDayCount.TabIndex = 5;
            this.aDayCount.TabStop = false;
            this.aDayCount.SelectedIndexChanged += new System.EventHandler(this.aDayCount_SelectedIndexChanged);
            this.aDayCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aDayCount_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "相差日數:";
            // 
            // aRefreshEdit
            // 
            this.aRefreshEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aRefreshEdit.BackgroundImage")));
            this.aRefreshEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aRefreshEdit.Caption = "更新資料";
            this.aRefreshEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aRefreshEdit.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aRefreshEdit.Key = null;
            this.aRefreshEdit.Location = new System.Drawing.Point(351, 12);
            this.aRefreshEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aRefreshEdit.Name = "aRefreshEdit";
            this.aRefreshEdit.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aRefreshEdit.Size = new System.Drawing.Size(110, 56);
            this.aRefreshEdit.TabIndex = 3;
            this.aRefreshEdit.Text = "更新資料";
            this.aRefreshEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aRefreshEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aRefreshEdit.UseVisualStyleBackColor = false;
            this.aRefreshEdit.Visible = false;
            this.aRefreshEdit.WidthCount = 1;
            this.aRefreshEdit.Click += new System.EventHandler(this.aRefreshEdit_Click);
            // 
            // aContractEdit
            // 
            this.aContractEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aContractEdit.BackgroundImage")));
            this.aContractEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aContractEdit.Caption = "合約管理";
            this.aContractEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aContractEdit.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aContractEdit.Key = null;
            this.aContractEdit.Location = new System.Drawing.Point(235, 12);
            this.aContractEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aContractEdit.Name = "aContractEdit";
            this.aContractEdit.ShortcutKey = System.Windows.Forms.Keys.F5;
            this.aContractEdit.Size = new System.Drawing.Size(110, 56);
            this.aContractEdit.TabIndex = 2;
            this.aContractEdit.Text = "合約管理 F5";
            this.aContractEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aContractEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aContractEdit.UseVisualStyleBackColor = false;
            this.aContractEdit.WidthCount = 1;
            this.aContractEdit.Click += new System.EventHandler(this.aContractEdit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(3, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "0 - 所有, >0 - 欠款, <0 - 繳款";
            // 
            // aTemplate
            // 
            this.aTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aTemplate.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aTemplate.Location = new System.Drawing.Point(361, 0);
            this.aTemplate.Margin = new System.Windows.Forms.Padding(5);
            this.aTemplate.Name = "aTemplate";
            this.aTemplate.Size = new System.Drawing.Size(415, 152);
            this.aTemplate.TabIndex = 1;
            this.aTemplate.TemplateClick += new System.EventHandler<rental.Master.TemplateListControl.TemplateClickArgs>(this.aTemplate_TemplateClick);
            // 
            // FlatOutstandingButtonSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aTemplate);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatOutstandingButtonSearch";
            this.Size = new System.Drawing.Size(776, 152);
            this.aCommandPanel.ResumeLayout(false);
            this.aCommandPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private memdb.controls.button aInvoiceList;
        private memdb.controls.button aInvoiceEdit;
        private Master.TemplateListControl aTemplate;
        private System.Windows.Forms.Panel aCommandPanel;
        private memdb.controls.button aContractEdit;
        private memdb.controls.button aRefreshEdit;
        private System.Windows.Forms.ComboBox aDayCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button aRefresh;
        private System.Windows.Forms.Label label2;
    }
}
