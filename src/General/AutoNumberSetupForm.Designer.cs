namespace rental.General
{
    partial class AutoNumberSetupForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoNumberSetupForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.aCancel = new memdb.controls.button();
            this.aOk = new memdb.controls.button();
            this.label1 = new System.Windows.Forms.Label();
            this.aValueGrid = new DevExpress.XtraGrid.GridControl();
            this.aValueGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aNumberEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aTopPanel = new System.Windows.Forms.Panel();
            this.aDeleteItem = new System.Windows.Forms.Button();
            this.aAddItem = new System.Windows.Forms.Button();
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aAutoNumberGrid = new DevExpress.XtraGrid.GridControl();
            this.aAutoNumberGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aGroupEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.aDateTypeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.aEnabledEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.aFormatDescription = new System.Windows.Forms.Label();
            this.aCommandPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aValueGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aValueGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aNumberEditor)).BeginInit();
            this.aTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aAutoNumberGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAutoNumberGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aGroupEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateTypeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aEnabledEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "ok");
            this.imageList1.Images.SetKeyName(1, "cancel");
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aCancel);
            this.aCommandPanel.Controls.Add(this.aOk);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 750);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(1217, 60);
            this.aCommandPanel.TabIndex = 2;
            // 
            // aCancel
            // 
            this.aCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
            this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCancel.Caption = "取消 ESC";
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCancel.ImageIndex = 1;
            this.aCancel.ImageList = this.imageList1;
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(665, 9);
            this.aCancel.Name = "aCancel";
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.Size = new System.Drawing.Size(125, 42);
            this.aCancel.TabIndex = 3;
            this.aCancel.Text = "取消 ESC";
            this.aCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            // 
            // aOk
            // 
            this.aOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.aOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aOk.BackgroundImage")));
            this.aOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aOk.Caption = "儲存";
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aOk.ImageIndex = 0;
            this.aOk.ImageList = this.imageList1;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(427, 9);
            this.aOk.Name = "aOk";
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.F4;
            this.aOk.Size = new System.Drawing.Size(125, 42);
            this.aOk.TabIndex = 2;
            this.aOk.Text = "儲存 F4";
            this.aOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 19);
            this.label1.TabIndex = 3;
            this.label1.Text = "編號設定";
            // 
            // aValueGrid
            // 
            this.aValueGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aValueGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aValueGrid.Location = new System.Drawing.Point(0, 0);
            this.aValueGrid.MainView = this.aValueGridView;
            this.aValueGrid.Name = "aValueGrid";
            this.aValueGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aNumberEditor});
            this.aValueGrid.Size = new System.Drawing.Size(360, 667);
            this.aValueGrid.TabIndex = 4;
            this.aValueGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aValueGridView});
            // 
            // aValueGridView
            // 
            this.aValueGridView.GridControl = this.aValueGrid;
            this.aValueGridView.Name = "aValueGridView";
            this.aValueGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.aValueGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.aValueGridView.OptionsBehavior.Editable = false;
            this.aValueGridView.OptionsCustomization.AllowColumnMoving = false;
            this.aValueGridView.OptionsCustomization.AllowFilter = false;
            this.aValueGridView.OptionsCustomization.AllowGroup = false;
            this.aValueGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.aValueGridView.OptionsMenu.EnableColumnMenu = false;
            this.aValueGridView.OptionsMenu.EnableFooterMenu = false;
            this.aValueGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.aValueGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.aValueGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.aValueGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.aValueGridView.OptionsMenu.ShowSplitItem = false;
            this.aValueGridView.OptionsView.ColumnAutoWidth = false;
            this.aValueGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aValueGridView.OptionsView.ShowFooter = true;
            this.aValueGridView.OptionsView.ShowGroupPanel = false;
            this.aValueGridView.OptionsView.ShowIndicator = false;
            this.aValueGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.aValueGridView_CellValueChanged);
            // 
            // aNumberEditor
            // 
            this.aNumberEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.aNumberEditor.AutoHeight = false;
            this.aNumberEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.aNumberEditor.IsFloatValue = false;
            this.aNumberEditor.Mask.EditMask = "f0";
            this.aNumberEditor.Name = "aNumberEditor";
            this.aNumberEditor.NullValuePromptShowForEmptyValue = true;
            // 
            // aTopPanel
            // 
            this.aTopPanel.Controls.Add(this.aDeleteItem);
            this.aTopPanel.Controls.Add(this.aAddItem);
            this.aTopPanel.Controls.Add(this.label1);
            this.aTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aTopPanel.Location = new System.Drawing.Point(0, 0);
            this.aTopPanel.Name = "aTopPanel";
            this.aTopPanel.Size = new System.Drawing.Size(1217, 59);
            this.aTopPanel.TabIndex = 5;
            // 
            // aDeleteItem
            // 
            this.aDeleteItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aDeleteItem.Location = new System.Drawing.Point(1079, 10);
            this.aDeleteItem.Name = "aDeleteItem";
            this.aDeleteItem.Size = new System.Drawing.Size(126, 39);
            this.aDeleteItem.TabIndex = 1;
            this.aDeleteItem.TabStop = false;
            this.aDeleteItem.Text = "刪除號碼";
            this.aDeleteItem.UseVisualStyleBackColor = true;
            this.aDeleteItem.Click += new System.EventHandler(this.aDeleteItem_Click);
            // 
            // aAddItem
            // 
            this.aAddItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aAddItem.Location = new System.Drawing.Point(947, 10);
            this.aAddItem.Name = "aAddItem";
            this.aAddItem.Size = new System.Drawing.Size(126, 39);
            this.aAddItem.TabIndex = 0;
            this.aAddItem.TabStop = false;
            this.aAddItem.Text = "新增號碼";
            this.aAddItem.UseVisualStyleBackColor = true;
            this.aAddItem.Click += new System.EventHandler(this.aAddItem_Click);
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.Location = new System.Drawing.Point(0, 59);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.aMainSplit.Panel1.Controls.Add(this.aAutoNumberGrid);
            this.aMainSplit.Panel1.Controls.Add(this.aFormatDescription);
            this.aMainSplit.Panel1.MinSize = 200;
            this.aMainSplit.Panel1.ShowCaption = true;
            this.aMainSplit.Panel1.Text = "編號類別";
            this.aMainSplit.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.aMainSplit.Panel2.Controls.Add(this.aValueGrid);
            this.aMainSplit.Panel2.MinSize = 200;
            this.aMainSplit.Panel2.ShowCaption = true;
            this.aMainSplit.Panel2.Text = "號碼設定";
            this.aMainSplit.Size = new System.Drawing.Size(1217, 691);
            this.aMainSplit.SplitterPosition = 848;
            this.aMainSplit.TabIndex = 6;
            this.aMainSplit.Text = "splitContainerControl1";
            // 
            // aAutoNumberGrid
            // 
            this.aAutoNumberGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAutoNumberGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aAutoNumberGrid.Location = new System.Drawing.Point(0, 0);
            this.aAutoNumberGrid.MainView = this.aAutoNumberGridView;
            this.aAutoNumberGrid.Name = "aAutoNumberGrid";
            this.aAutoNumberGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aGroupEditor,
            this.aDateTypeEditor,
            this.aEnabledEditor});
            this.aAutoNumberGrid.Size = new System.Drawing.Size(844, 352);
            this.aAutoNumberGrid.TabIndex = 5;
            this.aAutoNumberGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aAutoNumberGridView});
            // 
            // aAutoNumberGridView
            // 
            this.aAutoNumberGridView.GridControl = this.aAutoNumberGrid;
            this.aAutoNumberGridView.Name = "aAutoNumberGridView";
            this.aAutoNumberGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.aAutoNumberGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.aAutoNumberGridView.OptionsBehavior.Editable = false;
            this.aAutoNumberGridView.OptionsCustomization.AllowColumnMoving = false;
            this.aAutoNumberGridView.OptionsCustomization.AllowFilter = false;
            this.aAutoNumberGridView.OptionsCustomization.AllowGroup = false;
            this.aAutoNumberGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.aAutoNumberGridView.OptionsMenu.EnableColumnMenu = false;
            this.aAutoNumberGridView.OptionsMenu.EnableFooterMenu = false;
            this.aAutoNumberGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.aAutoNumberGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.aAutoNumberGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.aAutoNumberGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.aAutoNumberGridView.OptionsMenu.ShowSplitItem = false;
            this.aAutoNumberGridView.OptionsView.ColumnAutoWidth = false;
            this.aAutoNumberGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aAutoNumberGridView.OptionsView.ShowFooter = true;
            this.aAutoNumberGridView.OptionsView.ShowGroupPanel = false;
            this.aAutoNumberGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.aAutoNumberGridView_FocusedRowChanged);
            this.aAutoNumberGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.aAutoNumberGridView_CellValueChanged);
            this.aAutoNumberGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.aAutoNumberGridView_CustomUnboundColumnData);
            // 
            // aGroupEditor
            // 
            this.aGroupEditor.AutoHeight = false;
            this.aGroupEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aGroupEditor.Name = "aGroupEditor";
            this.aGroupEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // aDateTypeEditor
            // 
            this.aDateTypeEditor.AutoHeight = false;
            this.aDateTypeEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDateTypeEditor.Name = "aDateTypeEditor";
            this.aDateTypeEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // aEnabledEditor
            // 
            this.aEnabledEditor.AutoHeight = false;
            this.aEnabledEditor.Name = "aEnabledEditor";
            this.aEnabledEditor.Click += new System.EventHandler(this.aEnabledEditor_Click);
            // 
            // aFormatDescription
            // 
            this.aFormatDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aFormatDescription.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aFormatDescription.ForeColor = System.Drawing.Color.Red;
            this.aFormatDescription.Location = new System.Drawing.Point(0, 352);
            this.aFormatDescription.Name = "aFormatDescription";
            this.aFormatDescription.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.aFormatDescription.Size = new System.Drawing.Size(844, 315);
            this.aFormatDescription.TabIndex = 6;
            this.aFormatDescription.Text = "label2";
            // 
            // AutoNumberSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1217, 810);
            this.Controls.Add(this.aMainSplit);
            this.Controls.Add(this.aTopPanel);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new System.Drawing.Font("PMingLiU", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "AutoNumberSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定編號設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoNumberSetupForm_FormClosing);
            this.aCommandPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aValueGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aValueGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aNumberEditor)).EndInit();
            this.aTopPanel.ResumeLayout(false);
            this.aTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aAutoNumberGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAutoNumberGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aGroupEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateTypeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aEnabledEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel aCommandPanel;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl aValueGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aValueGridView;
        private System.Windows.Forms.Panel aTopPanel;
        private DevExpress.XtraEditors.SplitContainerControl aMainSplit;
        private DevExpress.XtraGrid.GridControl aAutoNumberGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aAutoNumberGridView;
        private System.Windows.Forms.Label aFormatDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox aGroupEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox aDateTypeEditor;
        private System.Windows.Forms.Button aAddItem;
        private System.Windows.Forms.Button aDeleteItem;
        private memdb.controls.button aCancel;
        private memdb.controls.button aOk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit aEnabledEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aNumberEditor;
    }
}
