using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace rental.Master {
    partial class ListingEditForm {
        private Label aCaption;
        private GridControl aMainGrid;
        private GridView aMainGridView;
        private RepositoryItemDateEdit aDateInput;
        private Button aDelete;
        private Button aAdd;
        private Button aCancel;
        private Button aSave;
        private GridColumn aListName;
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.aCaption = new System.Windows.Forms.Label();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aDateInput = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.aDelete = new System.Windows.Forms.Button();
            this.aAdd = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            this.aSave = new System.Windows.Forms.Button();
            this.aListName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateInput.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCaption.Location = new System.Drawing.Point(0, 0);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(653, 42);
            this.aCaption.TabIndex = 1;
            this.aCaption.Text = "-";
            this.aCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.aMainGrid.Location = new System.Drawing.Point(0, 42);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aDateInput});
            this.aMainGrid.Size = new System.Drawing.Size(653, 275);
            this.aMainGrid.TabIndex = 2;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.aListName});
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsView.ShowIndicator = false;
            // 
            // aDateInput
            // 
            this.aDateInput.AutoHeight = false;
            this.aDateInput.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDateInput.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDateInput.DisplayFormat.FormatString = "yyyy-MM";
            this.aDateInput.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDateInput.EditFormat.FormatString = "yyyy-MM";
            this.aDateInput.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDateInput.Mask.EditMask = "yyyy-MM";
            this.aDateInput.Name = "aDateInput";
            // 
            // aDelete
            // 
            this.aDelete.Location = new System.Drawing.Point(98, 330);
            this.aDelete.Name = "aDelete";
            this.aDelete.Size = new System.Drawing.Size(88, 36);
            this.aDelete.TabIndex = 7;
            this.aDelete.Text = "刪除";
            this.aDelete.UseVisualStyleBackColor = true;
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // aAdd
            // 
            this.aAdd.Location = new System.Drawing.Point(9, 330);
            this.aAdd.Name = "aAdd";
            this.aAdd.Size = new System.Drawing.Size(88, 36);
            this.aAdd.TabIndex = 6;
            this.aAdd.Text = "新增";
            this.aAdd.UseVisualStyleBackColor = true;
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aCancel
            // 
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.Location = new System.Drawing.Point(515, 330);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(130, 36);
            this.aCancel.TabIndex = 9;
            this.aCancel.Text = "取消";
            this.aCancel.UseVisualStyleBackColor = true;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // aSave
            // 
            this.aSave.Location = new System.Drawing.Point(379, 330);
            this.aSave.Name = "aSave";
            this.aSave.Size = new System.Drawing.Size(130, 36);
            this.aSave.TabIndex = 8;
            this.aSave.Text = "儲存";
            this.aSave.UseVisualStyleBackColor = true;
            this.aSave.Click += new System.EventHandler(this.aSave_Click);
            // 
            // aListName
            // 
            this.aListName.Caption = "名稱";
            this.aListName.FieldName = "lst_name";
            this.aListName.Name = "aListName";
            this.aListName.Visible = true;
            this.aListName.VisibleIndex = 0;
            // 
            // ListingEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 376);
            this.Controls.Add(this.aDelete);
            this.Controls.Add(this.aAdd);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.aSave);
            this.Controls.Add(this.aMainGrid);
            this.Controls.Add(this.aCaption);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListingEditForm";
            this.Text = "列表";
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateInput.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateInput)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
