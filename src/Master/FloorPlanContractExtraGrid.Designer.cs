namespace rental.Master
{
    partial class FloorPlanContractExtraGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.arepUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.arepDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.arepPrice = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.arepQty = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.arepTotal = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.arepAccountName = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aAdd = new DevExpress.XtraEditors.SimpleButton();
            this.aDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepAccountName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(5);
            this.aMainGrid.Location = new System.Drawing.Point(0, 44);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Margin = new System.Windows.Forms.Padding(5);
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.arepUnit,
            this.arepDate,
            this.arepPrice,
            this.arepQty,
            this.arepTotal,
            this.arepAccountName});
            this.aMainGrid.Size = new System.Drawing.Size(817, 411);
            this.aMainGrid.TabIndex = 1;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            this.aMainGridView.OptionsView.ShowIndicator = false;
            this.aMainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.aMainGridView_CellValueChanged);
            // 
            // arepUnit
            // 
            this.arepUnit.AutoHeight = false;
            this.arepUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepUnit.Name = "arepUnit";
            // 
            // arepDate
            // 
            this.arepDate.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.arepDate.AutoHeight = false;
            this.arepDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepDate.DisplayFormat.FormatString = "yyyy/MM/dd";
            this.arepDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.arepDate.EditFormat.FormatString = "yyyy/MM/dd";
            this.arepDate.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.arepDate.Mask.EditMask = "yyyy/MM/dd";
            this.arepDate.Name = "arepDate";
            this.arepDate.NullText = " ";
            // 
            // arepPrice
            // 
            this.arepPrice.AutoHeight = false;
            this.arepPrice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepPrice.DisplayFormat.FormatString = "n2";
            this.arepPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.arepPrice.EditFormat.FormatString = "n2";
            this.arepPrice.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.arepPrice.Mask.EditMask = "n2";
            this.arepPrice.Name = "arepPrice";
            // 
            // arepQty
            // 
            this.arepQty.AutoHeight = false;
            this.arepQty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepQty.DisplayFormat.FormatString = "n0";
            this.arepQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.arepQty.EditFormat.FormatString = "n0";
            this.arepQty.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.arepQty.Mask.EditMask = "n0";
            this.arepQty.Name = "arepQty";
            // 
            // arepTotal
            // 
            this.arepTotal.AutoHeight = false;
            this.arepTotal.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepTotal.DisplayFormat.FormatString = "n2";
            this.arepTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.arepTotal.EditFormat.FormatString = "n2";
            this.arepTotal.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.arepTotal.Mask.EditMask = "n2";
            this.arepTotal.Name = "arepTotal";
            // 
            // arepAccountName
            // 
            this.arepAccountName.AutoHeight = false;
            this.arepAccountName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arepAccountName.Name = "arepAccountName";
            this.arepAccountName.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aDelete);
            this.panel1.Controls.Add(this.aAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(817, 44);
            this.panel1.TabIndex = 2;
            // 
            // aAdd
            // 
            this.aAdd.AllowFocus = false;
            this.aAdd.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aAdd.Appearance.Options.UseFont = true;
            this.aAdd.Location = new System.Drawing.Point(6, 6);
            this.aAdd.Name = "aAdd";
            this.aAdd.Size = new System.Drawing.Size(110, 32);
            this.aAdd.TabIndex = 0;
            this.aAdd.TabStop = false;
            this.aAdd.Text = "新增";
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aDelete
            // 
            this.aDelete.AllowFocus = false;
            this.aDelete.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDelete.Appearance.Options.UseFont = true;
            this.aDelete.Location = new System.Drawing.Point(122, 6);
            this.aDelete.Name = "aDelete";
            this.aDelete.Size = new System.Drawing.Size(110, 32);
            this.aDelete.TabIndex = 0;
            this.aDelete.TabStop = false;
            this.aDelete.Text = "刪除";
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // FloorPlanContractExtraGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGrid);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FloorPlanContractExtraGrid";
            this.Size = new System.Drawing.Size(817, 455);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arepAccountName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public DevExpress.XtraGrid.GridControl aMainGrid;
        protected internal DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox arepUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit arepDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit arepPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit arepQty;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit arepTotal;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit arepAccountName;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton aDelete;
        private DevExpress.XtraEditors.SimpleButton aAdd;
    }
}
