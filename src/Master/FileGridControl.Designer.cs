namespace rental.Master
{
    partial class FileGridControl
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
            this.aFileGrid = new DevExpress.XtraGrid.GridControl();
            this.aFileGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aFileSave = new System.Windows.Forms.Button();
            this.aFileOpen = new System.Windows.Forms.Button();
            this.aFileDelete = new System.Windows.Forms.Button();
            this.aFileAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.aFileGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aFileGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // aFileGrid
            // 
            this.aFileGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aFileGrid.Location = new System.Drawing.Point(0, 50);
            this.aFileGrid.MainView = this.aFileGridView;
            this.aFileGrid.Name = "aFileGrid";
            this.aFileGrid.Size = new System.Drawing.Size(712, 350);
            this.aFileGrid.TabIndex = 1;
            this.aFileGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aFileGridView});
            // 
            // aFileGridView
            // 
            this.aFileGridView.GridControl = this.aFileGrid;
            this.aFileGridView.Name = "aFileGridView";
            this.aFileGridView.DoubleClick += new System.EventHandler(this.aFileGridView_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aFileSave);
            this.panel1.Controls.Add(this.aFileOpen);
            this.panel1.Controls.Add(this.aFileDelete);
            this.panel1.Controls.Add(this.aFileAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(712, 50);
            this.panel1.TabIndex = 2;
            // 
            // aFileSave
            // 
            this.aFileSave.Location = new System.Drawing.Point(243, 8);
            this.aFileSave.Name = "aFileSave";
            this.aFileSave.Size = new System.Drawing.Size(114, 34);
            this.aFileSave.TabIndex = 2;
            this.aFileSave.TabStop = false;
            this.aFileSave.Text = "另存新檔";
            this.aFileSave.UseVisualStyleBackColor = true;
            this.aFileSave.Click += new System.EventHandler(this.aFileSave_Click);
            // 
            // aFileOpen
            // 
            this.aFileOpen.Location = new System.Drawing.Point(123, 8);
            this.aFileOpen.Name = "aFileOpen";
            this.aFileOpen.Size = new System.Drawing.Size(114, 34);
            this.aFileOpen.TabIndex = 1;
            this.aFileOpen.TabStop = false;
            this.aFileOpen.Text = "開啟檔案";
            this.aFileOpen.UseVisualStyleBackColor = true;
            this.aFileOpen.Click += new System.EventHandler(this.aFileOpen_Click);
            // 
            // aFileDelete
            // 
            this.aFileDelete.Location = new System.Drawing.Point(363, 8);
            this.aFileDelete.Name = "aFileDelete";
            this.aFileDelete.Size = new System.Drawing.Size(114, 34);
            this.aFileDelete.TabIndex = 3;
            this.aFileDelete.TabStop = false;
            this.aFileDelete.Text = "刪除檔案";
            this.aFileDelete.UseVisualStyleBackColor = true;
            this.aFileDelete.Click += new System.EventHandler(this.aFileDelete_Click);
            // 
            // aFileAdd
            // 
            this.aFileAdd.Location = new System.Drawing.Point(3, 8);
            this.aFileAdd.Name = "aFileAdd";
            this.aFileAdd.Size = new System.Drawing.Size(114, 34);
            this.aFileAdd.TabIndex = 0;
            this.aFileAdd.TabStop = false;
            this.aFileAdd.Text = "新增檔案";
            this.aFileAdd.UseVisualStyleBackColor = true;
            this.aFileAdd.Click += new System.EventHandler(this.aFileAdd_Click);
            // 
            // FileGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aFileGrid);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FileGridControl";
            this.Size = new System.Drawing.Size(712, 400);
            ((System.ComponentModel.ISupportInitialize)(this.aFileGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aFileGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl aFileGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aFileGridView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button aFileSave;
        private System.Windows.Forms.Button aFileOpen;
        private System.Windows.Forms.Button aFileDelete;
        private System.Windows.Forms.Button aFileAdd;
    }
}
