namespace rental.Master
{
    partial class AccountGroupForm
    {
        /// <summary>
        /// 設計工具所需的變數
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.aCancel = new System.Windows.Forms.Button();
            this.aSave = new System.Windows.Forms.Button();
            this.aMainGrid = new System.Windows.Forms.DataGridView();
            this.acolGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acolVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.acolIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aCancel
            // 
            this.aCancel.Location = new System.Drawing.Point(394, 180);
            this.aCancel.Margin = new System.Windows.Forms.Padding(5);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(119, 40);
            this.aCancel.TabIndex = 0;
            this.aCancel.Text = "取消";
            this.aCancel.UseVisualStyleBackColor = true;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // aSave
            // 
            this.aSave.Location = new System.Drawing.Point(265, 180);
            this.aSave.Margin = new System.Windows.Forms.Padding(5);
            this.aSave.Name = "aSave";
            this.aSave.Size = new System.Drawing.Size(119, 40);
            this.aSave.TabIndex = 0;
            this.aSave.Text = "儲存";
            this.aSave.UseVisualStyleBackColor = true;
            this.aSave.Click += new System.EventHandler(this.aSave_Click);
            // 
            // aMainGrid
            // 
            this.aMainGrid.AllowUserToAddRows = false;
            this.aMainGrid.AllowUserToDeleteRows = false;
            this.aMainGrid.AllowUserToOrderColumns = true;
            this.aMainGrid.AllowUserToResizeRows = false;
            this.aMainGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aMainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aMainGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.acolGroupName,
            this.acolVisible,
            this.acolIndex});
            this.aMainGrid.Location = new System.Drawing.Point(0, 0);
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.RowHeadersVisible = false;
            this.aMainGrid.RowTemplate.Height = 24;
            this.aMainGrid.Size = new System.Drawing.Size(523, 172);
            this.aMainGrid.TabIndex = 1;
            this.aMainGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.aMainGrid_CellClick);
            // 
            // acolGroupName
            // 
            this.acolGroupName.DataPropertyName = "grp_name";
            this.acolGroupName.HeaderText = "名稱";
            this.acolGroupName.Name = "acolGroupName";
            this.acolGroupName.Width = 300;
            // 
            // acolVisible
            // 
            this.acolVisible.DataPropertyName = "is_enabled";
            this.acolVisible.HeaderText = "顯示";
            this.acolVisible.Name = "acolVisible";
            this.acolVisible.ReadOnly = true;
            this.acolVisible.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.acolVisible.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // acolIndex
            // 
            this.acolIndex.DataPropertyName = "kind_name";
            this.acolIndex.HeaderText = "種類";
            this.acolIndex.Name = "acolIndex";
            this.acolIndex.ReadOnly = true;
            // 
            // AccountGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 229);
            this.Controls.Add(this.aMainGrid);
            this.Controls.Add(this.aSave);
            this.Controls.Add(this.aCancel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountGroupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "費用類別設定";
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button aCancel;
        private System.Windows.Forms.Button aSave;
        private System.Windows.Forms.DataGridView aMainGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn acolGroupName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn acolVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn acolIndex;
    }
}
