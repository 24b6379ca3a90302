namespace rental.Report
{
    partial class CustomReportEdit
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
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aTitle = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.aRemark = new DevExpress.XtraEditors.MemoEdit();
            this.aKey = new DevExpress.XtraEditors.TextEdit();
            this.aKeyCaption = new DevExpress.XtraEditors.LabelControl();
            this.aName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aSQLTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aSql7 = new DevExpress.XtraEditors.MemoEdit();
            this.aSql6 = new DevExpress.XtraEditors.MemoEdit();
            this.aSql5 = new DevExpress.XtraEditors.MemoEdit();
            this.aSql4 = new DevExpress.XtraEditors.MemoEdit();
            this.aSql3 = new DevExpress.XtraEditors.MemoEdit();
            this.aSql2 = new DevExpress.XtraEditors.MemoEdit();
            this.aSql1 = new DevExpress.XtraEditors.MemoEdit();
            this.aDataTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.aMainTab.SuspendLayout();
            this.aSQLTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aSql7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql1.Properties)).BeginInit();
            this.aDataTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.Horizontal = false;
            this.aMainSplit.IsSplitterFixed = true;
            this.aMainSplit.Location = new System.Drawing.Point(0, 0);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Panel1.Controls.Add(this.aTitle);
            this.aMainSplit.Panel1.Controls.Add(this.labelControl3);
            this.aMainSplit.Panel1.Controls.Add(this.aRemark);
            this.aMainSplit.Panel1.Controls.Add(this.aKey);
            this.aMainSplit.Panel1.Controls.Add(this.aKeyCaption);
            this.aMainSplit.Panel1.Controls.Add(this.aName);
            this.aMainSplit.Panel1.Controls.Add(this.labelControl2);
            this.aMainSplit.Panel1.Controls.Add(this.labelControl1);
            this.aMainSplit.Panel1.MinSize = 100;
            this.aMainSplit.Panel1.Text = "Panel1";
            this.aMainSplit.Panel2.Controls.Add(this.aMainTab);
            this.aMainSplit.Panel2.Text = "Panel2";
            this.aMainSplit.Size = new System.Drawing.Size(1100, 822);
            this.aMainSplit.SplitterPosition = 128;
            this.aMainSplit.TabIndex = 0;
            this.aMainSplit.Text = "splitContainerControl1";
            // 
            // aTitle
            // 
            this.aTitle.Location = new System.Drawing.Point(93, 85);
            this.aTitle.Name = "aTitle";
            this.aTitle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aTitle.Properties.Appearance.Options.UseFont = true;
            this.aTitle.Size = new System.Drawing.Size(291, 26);
            this.aTitle.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(11, 88);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 19);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "列印標題";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(446, 20);
            this.aRemark.Name = "aRemark";
            this.aRemark.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aRemark.Properties.Appearance.Options.UseFont = true;
            this.aRemark.Size = new System.Drawing.Size(355, 96);
            this.aRemark.TabIndex = 3;
            // 
            // aKey
            // 
            this.aKey.Location = new System.Drawing.Point(93, 21);
            this.aKey.Name = "aKey";
            this.aKey.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aKey.Properties.Appearance.Options.UseFont = true;
            this.aKey.Size = new System.Drawing.Size(291, 26);
            this.aKey.TabIndex = 0;
            // 
            // aKeyCaption
            // 
            this.aKeyCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aKeyCaption.Location = new System.Drawing.Point(11, 24);
            this.aKeyCaption.Name = "aKeyCaption";
            this.aKeyCaption.Size = new System.Drawing.Size(32, 19);
            this.aKeyCaption.TabIndex = 0;
            this.aKeyCaption.Text = "編號";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(93, 53);
            this.aName.Name = "aName";
            this.aName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aName.Properties.Appearance.Options.UseFont = true;
            this.aName.Size = new System.Drawing.Size(291, 26);
            this.aName.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(400, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(32, 19);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "備註";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(11, 56);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 19);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "名稱";
            // 
            // aMainTab
            // 
            this.aMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTab.Location = new System.Drawing.Point(0, 0);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedTabPage = this.aSQLTabPage;
            this.aMainTab.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.aMainTab.Size = new System.Drawing.Size(1100, 689);
            this.aMainTab.TabIndex = 0;
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aSQLTabPage,
            this.aDataTabPage});
            this.aMainTab.TabStop = false;
            // 
            // aSQLTabPage
            // 
            this.aSQLTabPage.Controls.Add(this.aSql7);
            this.aSQLTabPage.Controls.Add(this.aSql6);
            this.aSQLTabPage.Controls.Add(this.aSql5);
            this.aSQLTabPage.Controls.Add(this.aSql4);
            this.aSQLTabPage.Controls.Add(this.aSql3);
            this.aSQLTabPage.Controls.Add(this.aSql2);
            this.aSQLTabPage.Controls.Add(this.aSql1);
            this.aSQLTabPage.Name = "aSQLTabPage";
            this.aSQLTabPage.Padding = new System.Windows.Forms.Padding(5);
            this.aSQLTabPage.Size = new System.Drawing.Size(1094, 660);
            this.aSQLTabPage.Text = "SQL Statement";
            // 
            // aSql7
            // 
            this.aSql7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aSql7.EditValue = "";
            this.aSql7.Location = new System.Drawing.Point(5, 559);
            this.aSql7.Name = "aSql7";
            this.aSql7.Properties.AcceptsTab = true;
            this.aSql7.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql7.Properties.Appearance.Options.UseFont = true;
            this.aSql7.Properties.NullText = "Input the SQL Statement";
            this.aSql7.Size = new System.Drawing.Size(1084, 96);
            this.aSql7.TabIndex = 6;
            // 
            // aSql6
            // 
            this.aSql6.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSql6.EditValue = "";
            this.aSql6.Location = new System.Drawing.Point(5, 471);
            this.aSql6.Name = "aSql6";
            this.aSql6.Properties.AcceptsTab = true;
            this.aSql6.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql6.Properties.Appearance.Options.UseFont = true;
            this.aSql6.Properties.NullText = "Input the SQL Statement";
            this.aSql6.Size = new System.Drawing.Size(1084, 88);
            this.aSql6.TabIndex = 5;
            // 
            // aSql5
            // 
            this.aSql5.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSql5.EditValue = "";
            this.aSql5.Location = new System.Drawing.Point(5, 383);
            this.aSql5.Name = "aSql5";
            this.aSql5.Properties.AcceptsTab = true;
            this.aSql5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql5.Properties.Appearance.Options.UseFont = true;
            this.aSql5.Properties.NullText = "Input the SQL Statement";
            this.aSql5.Size = new System.Drawing.Size(1084, 88);
            this.aSql5.TabIndex = 4;
            // 
            // aSql4
            // 
            this.aSql4.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSql4.EditValue = "";
            this.aSql4.Location = new System.Drawing.Point(5, 295);
            this.aSql4.Name = "aSql4";
            this.aSql4.Properties.AcceptsTab = true;
            this.aSql4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql4.Properties.Appearance.Options.UseFont = true;
            this.aSql4.Properties.NullText = "Input the SQL Statement";
            this.aSql4.Size = new System.Drawing.Size(1084, 88);
            this.aSql4.TabIndex = 3;
            // 
            // aSql3
            // 
            this.aSql3.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSql3.EditValue = "";
            this.aSql3.Location = new System.Drawing.Point(5, 191);
            this.aSql3.Name = "aSql3";
            this.aSql3.Properties.AcceptsTab = true;
            this.aSql3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql3.Properties.Appearance.Options.UseFont = true;
            this.aSql3.Properties.NullText = "Input the SQL Statement";
            this.aSql3.Size = new System.Drawing.Size(1084, 104);
            this.aSql3.TabIndex = 2;
            // 
            // aSql2
            // 
            this.aSql2.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSql2.EditValue = "";
            this.aSql2.Location = new System.Drawing.Point(5, 93);
            this.aSql2.Name = "aSql2";
            this.aSql2.Properties.AcceptsTab = true;
            this.aSql2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql2.Properties.Appearance.Options.UseFont = true;
            this.aSql2.Properties.NullText = "Input the SQL Statement";
            this.aSql2.Size = new System.Drawing.Size(1084, 98);
            this.aSql2.TabIndex = 1;
            // 
            // aSql1
            // 
            this.aSql1.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSql1.EditValue = "";
            this.aSql1.Location = new System.Drawing.Point(5, 5);
            this.aSql1.Name = "aSql1";
            this.aSql1.Properties.AcceptsTab = true;
            this.aSql1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.aSql1.Properties.Appearance.Options.UseFont = true;
            this.aSql1.Properties.NullText = "Input the SQL Statement";
            this.aSql1.Size = new System.Drawing.Size(1084, 88);
            this.aSql1.TabIndex = 0;
            // 
            // aDataTabPage
            // 
            this.aDataTabPage.Controls.Add(this.aMainGrid);
            this.aDataTabPage.Name = "aDataTabPage";
            this.aDataTabPage.PageVisible = false;
            this.aDataTabPage.Size = new System.Drawing.Size(1094, 660);
            this.aDataTabPage.Text = "Data";
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.Location = new System.Drawing.Point(0, 0);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.Size = new System.Drawing.Size(1094, 660);
            this.aMainGrid.TabIndex = 0;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            // 
            // CustomReportEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSplit);
            this.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CustomReportEdit";
            this.Size = new System.Drawing.Size(1100, 822);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.aMainTab.ResumeLayout(false);
            this.aSQLTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aSql7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSql1.Properties)).EndInit();
            this.aDataTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SplitContainerControl aMainSplit;
        private DevExpress.XtraTab.XtraTabControl aMainTab;
        private DevExpress.XtraTab.XtraTabPage aSQLTabPage;
        private DevExpress.XtraTab.XtraTabPage aDataTabPage;
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraEditors.MemoEdit aRemark;
        private DevExpress.XtraEditors.TextEdit aKey;
        private DevExpress.XtraEditors.LabelControl aKeyCaption;
        private DevExpress.XtraEditors.TextEdit aName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit aSql1;
        private DevExpress.XtraEditors.MemoEdit aSql3;
        private DevExpress.XtraEditors.MemoEdit aSql2;
        private DevExpress.XtraEditors.MemoEdit aSql7;
        private DevExpress.XtraEditors.MemoEdit aSql6;
        private DevExpress.XtraEditors.MemoEdit aSql5;
        private DevExpress.XtraEditors.MemoEdit aSql4;
        private DevExpress.XtraEditors.TextEdit aTitle;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
