namespace rental.General
{
    partial class ListUIEditorForm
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.aMainSplit = new System.Windows.Forms.SplitContainer();
            this.aList = new DevExpress.XtraEditors.ListBoxControl();
            this.aCommandPanel = new DevExpress.XtraEditors.PanelControl();
            this.aCopyItem = new DevExpress.XtraEditors.SimpleButton();
            this.aMoveDown = new DevExpress.XtraEditors.SimpleButton();
            this.aMoveUp = new DevExpress.XtraEditors.SimpleButton();
            this.aDeleteItem = new DevExpress.XtraEditors.SimpleButton();
            this.aAddItem = new DevExpress.XtraEditors.SimpleButton();
            this.aProperty = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.aImageEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.aBooleanEditor = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
            this.aCheckEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.aPropertyCommandPanel = new DevExpress.XtraEditors.PanelControl();
            this.aCopyDescription = new DevExpress.XtraEditors.LabelControl();
            this.aPasteProperty = new DevExpress.XtraEditors.SimpleButton();
            this.aCopyProperty = new DevExpress.XtraEditors.SimpleButton();
            this.aDesc = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.Panel1.SuspendLayout();
            this.aMainSplit.Panel2.SuspendLayout();
            this.aMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCommandPanel)).BeginInit();
            this.aCommandPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aImageEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aBooleanEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCheckEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPropertyCommandPanel)).BeginInit();
            this.aPropertyCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.aMainSplit.Location = new System.Drawing.Point(0, 0);
            this.aMainSplit.Name = "aMainSplit";
            // 
            // aMainSplit.Panel1
            // 
            this.aMainSplit.Panel1.Controls.Add(this.aList);
            this.aMainSplit.Panel1.Controls.Add(this.aCommandPanel);
            this.aMainSplit.Panel1MinSize = 350;
            // 
            // aMainSplit.Panel2
            // 
            this.aMainSplit.Panel2.Controls.Add(this.aProperty);
            this.aMainSplit.Panel2.Controls.Add(this.aPropertyCommandPanel);
            this.aMainSplit.Panel2.Controls.Add(this.aDesc);
            this.aMainSplit.Panel2MinSize = 350;
            this.aMainSplit.Size = new System.Drawing.Size(784, 661);
            this.aMainSplit.SplitterDistance = 350;
            this.aMainSplit.TabIndex = 0;
            // 
            // aList
            // 
            this.aList.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aList.Appearance.Options.UseFont = true;
            this.aList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aList.Location = new System.Drawing.Point(0, 0);
            this.aList.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aList.Name = "aList";
            this.aList.Size = new System.Drawing.Size(350, 614);
            this.aList.TabIndex = 0;
            this.aList.SelectedIndexChanged += new System.EventHandler(this.aList_SelectedIndexChanged);
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aCommandPanel.Appearance.Options.UseFont = true;
            this.aCommandPanel.Controls.Add(this.aCopyItem);
            this.aCommandPanel.Controls.Add(this.aMoveDown);
            this.aCommandPanel.Controls.Add(this.aMoveUp);
            this.aCommandPanel.Controls.Add(this.aDeleteItem);
            this.aCommandPanel.Controls.Add(this.aAddItem);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 614);
            this.aCommandPanel.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aCommandPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(350, 47);
            this.aCommandPanel.TabIndex = 1;
            // 
            // aCopyItem
            // 
            this.aCopyItem.AllowFocus = false;
            this.aCopyItem.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aCopyItem.Appearance.Options.UseFont = true;
            this.aCopyItem.Location = new System.Drawing.Point(80, 8);
            this.aCopyItem.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aCopyItem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aCopyItem.Name = "aCopyItem";
            this.aCopyItem.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aCopyItem.Size = new System.Drawing.Size(61, 31);
            this.aCopyItem.TabIndex = 3;
            this.aCopyItem.TabStop = false;
            this.aCopyItem.Text = "複製";
            // 
            // aMoveDown
            // 
            this.aMoveDown.AllowFocus = false;
            this.aMoveDown.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aMoveDown.Appearance.Options.UseFont = true;
            this.aMoveDown.Location = new System.Drawing.Point(275, 8);
            this.aMoveDown.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aMoveDown.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aMoveDown.Name = "aMoveDown";
            this.aMoveDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aMoveDown.Size = new System.Drawing.Size(61, 31);
            this.aMoveDown.TabIndex = 2;
            this.aMoveDown.TabStop = false;
            this.aMoveDown.Text = "向下";
            this.aMoveDown.Click += new System.EventHandler(this.aDeleteItem_Click);
            // 
            // aMoveUp
            // 
            this.aMoveUp.AllowFocus = false;
            this.aMoveUp.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aMoveUp.Appearance.Options.UseFont = true;
            this.aMoveUp.Location = new System.Drawing.Point(210, 8);
            this.aMoveUp.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aMoveUp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aMoveUp.Name = "aMoveUp";
            this.aMoveUp.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aMoveUp.Size = new System.Drawing.Size(61, 31);
            this.aMoveUp.TabIndex = 2;
            this.aMoveUp.TabStop = false;
            this.aMoveUp.Text = "向上";
            this.aMoveUp.Click += new System.EventHandler(this.aDeleteItem_Click);
            // 
            // aDeleteItem
            // 
            this.aDeleteItem.AllowFocus = false;
            this.aDeleteItem.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aDeleteItem.Appearance.Options.UseFont = true;
            this.aDeleteItem.Location = new System.Drawing.Point(145, 8);
            this.aDeleteItem.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aDeleteItem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aDeleteItem.Name = "aDeleteItem";
            this.aDeleteItem.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aDeleteItem.Size = new System.Drawing.Size(61, 31);
            this.aDeleteItem.TabIndex = 2;
            this.aDeleteItem.TabStop = false;
            this.aDeleteItem.Text = "刪除";
            this.aDeleteItem.Click += new System.EventHandler(this.aDeleteItem_Click);
            // 
            // aAddItem
            // 
            this.aAddItem.AllowFocus = false;
            this.aAddItem.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aAddItem.Appearance.Options.UseFont = true;
            this.aAddItem.Location = new System.Drawing.Point(15, 8);
            this.aAddItem.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aAddItem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aAddItem.Name = "aAddItem";
            this.aAddItem.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aAddItem.Size = new System.Drawing.Size(61, 31);
            this.aAddItem.TabIndex = 2;
            this.aAddItem.TabStop = false;
            this.aAddItem.Text = "新增";
            this.aAddItem.Click += new System.EventHandler(this.aAddItem_Click);
            // 
            // aProperty
            // 
            this.aProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aProperty.Location = new System.Drawing.Point(0, 42);
            this.aProperty.Name = "aProperty";
            this.aProperty.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.aProperty.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aImageEditor,
            this.aBooleanEditor,
            this.aCheckEditor});
            this.aProperty.Size = new System.Drawing.Size(430, 511);
            this.aProperty.TabIndex = 0;
            this.aProperty.RowChanging += new DevExpress.XtraVerticalGrid.Events.RowChangingEventHandler(this.aProperty_RowChanging);
            this.aProperty.RowChanged += new DevExpress.XtraVerticalGrid.Events.RowChangedEventHandler(this.aProperty_RowChanged);
            this.aProperty.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.aProperty_CustomRecordCellEdit);
            this.aProperty.CustomRecordCellEditForEditing += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.aProperty_CustomRecordCellEditForEditing);
            this.aProperty.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.aProperty_CellValueChanged);
            this.aProperty.InitNewRecord += new DevExpress.XtraVerticalGrid.Events.RecordIndexEventHandler(this.aProperty_InitNewRecord);
            // 
            // aImageEditor
            // 
            this.aImageEditor.AutoHeight = false;
            this.aImageEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aImageEditor.Name = "aImageEditor";
            this.aImageEditor.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // aBooleanEditor
            // 
            this.aBooleanEditor.AllowThumbAnimation = false;
            this.aBooleanEditor.AutoHeight = false;
            this.aBooleanEditor.Name = "aBooleanEditor";
            this.aBooleanEditor.OffText = "Disabled";
            this.aBooleanEditor.OnText = "Enabled";
            this.aBooleanEditor.ShowText = false;
            // 
            // aCheckEditor
            // 
            this.aCheckEditor.AutoHeight = false;
            this.aCheckEditor.Name = "aCheckEditor";
            // 
            // aPropertyCommandPanel
            // 
            this.aPropertyCommandPanel.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aPropertyCommandPanel.Appearance.Options.UseFont = true;
            this.aPropertyCommandPanel.Controls.Add(this.aCopyDescription);
            this.aPropertyCommandPanel.Controls.Add(this.aPasteProperty);
            this.aPropertyCommandPanel.Controls.Add(this.aCopyProperty);
            this.aPropertyCommandPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aPropertyCommandPanel.Location = new System.Drawing.Point(0, 0);
            this.aPropertyCommandPanel.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aPropertyCommandPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aPropertyCommandPanel.Name = "aPropertyCommandPanel";
            this.aPropertyCommandPanel.Size = new System.Drawing.Size(430, 42);
            this.aPropertyCommandPanel.TabIndex = 2;
            // 
            // aCopyDescription
            // 
            this.aCopyDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aCopyDescription.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCopyDescription.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.aCopyDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.aCopyDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.aCopyDescription.Location = new System.Drawing.Point(193, 6);
            this.aCopyDescription.Name = "aCopyDescription";
            this.aCopyDescription.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.aCopyDescription.Size = new System.Drawing.Size(234, 30);
            this.aCopyDescription.TabIndex = 5;
            this.aCopyDescription.Text = "-";
            // 
            // aPasteProperty
            // 
            this.aPasteProperty.AllowFocus = false;
            this.aPasteProperty.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aPasteProperty.Appearance.Options.UseFont = true;
            this.aPasteProperty.Location = new System.Drawing.Point(101, 6);
            this.aPasteProperty.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aPasteProperty.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aPasteProperty.Name = "aPasteProperty";
            this.aPasteProperty.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aPasteProperty.Size = new System.Drawing.Size(86, 31);
            this.aPasteProperty.TabIndex = 4;
            this.aPasteProperty.TabStop = false;
            this.aPasteProperty.Text = "貼上內容";
            this.aPasteProperty.Click += new System.EventHandler(this.aPasteProperty_Click);
            // 
            // aCopyProperty
            // 
            this.aCopyProperty.AllowFocus = false;
            this.aCopyProperty.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F);
            this.aCopyProperty.Appearance.Options.UseFont = true;
            this.aCopyProperty.Location = new System.Drawing.Point(9, 6);
            this.aCopyProperty.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aCopyProperty.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aCopyProperty.Name = "aCopyProperty";
            this.aCopyProperty.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.aCopyProperty.Size = new System.Drawing.Size(86, 31);
            this.aCopyProperty.TabIndex = 4;
            this.aCopyProperty.TabStop = false;
            this.aCopyProperty.Text = "複製內容";
            this.aCopyProperty.Click += new System.EventHandler(this.aCopyProperty_Click);
            // 
            // aDesc
            // 
            this.aDesc.Appearance.Caption.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aDesc.Appearance.Caption.Options.UseFont = true;
            this.aDesc.Appearance.Description.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aDesc.Appearance.Description.Options.UseFont = true;
            this.aDesc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aDesc.Location = new System.Drawing.Point(0, 553);
            this.aDesc.LookAndFeel.SkinName = "Office 2010 Blue";
            this.aDesc.LookAndFeel.UseDefaultLookAndFeel = false;
            this.aDesc.Name = "aDesc";
            this.aDesc.PropertyGrid = this.aProperty;
            this.aDesc.Size = new System.Drawing.Size(430, 108);
            this.aDesc.TabIndex = 1;
            this.aDesc.TabStop = false;
            // 
            // ListUIEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 661);
            this.Controls.Add(this.aMainSplit);
            this.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 700);
            this.Name = "ListUIEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListUIEditorForm_FormClosing);
            this.Load += new System.EventHandler(this.ListUIEditorForm_Load);
            this.Shown += new System.EventHandler(this.ListUIEditorForm_Shown);
            this.aMainSplit.Panel1.ResumeLayout(false);
            this.aMainSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCommandPanel)).EndInit();
            this.aCommandPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aImageEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aBooleanEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCheckEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPropertyCommandPanel)).EndInit();
            this.aPropertyCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer aMainSplit;
        private DevExpress.XtraEditors.ListBoxControl aList;
        private DevExpress.XtraEditors.PanelControl aCommandPanel;
        private DevExpress.XtraVerticalGrid.PropertyGridControl aProperty;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl aDesc;
        private DevExpress.XtraEditors.SimpleButton aDeleteItem;
        private DevExpress.XtraEditors.SimpleButton aAddItem;
        private DevExpress.XtraEditors.SimpleButton aCopyItem;
        private DevExpress.XtraEditors.SimpleButton aMoveDown;
        private DevExpress.XtraEditors.SimpleButton aMoveUp;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit aImageEditor;
        private DevExpress.XtraEditors.PanelControl aPropertyCommandPanel;
        private DevExpress.XtraEditors.SimpleButton aPasteProperty;
        private DevExpress.XtraEditors.SimpleButton aCopyProperty;
        private DevExpress.XtraEditors.LabelControl aCopyDescription;
        public static string CopySetting = "";
        public static System.Type CopyType = null;
        public static string CopyDescription = "";
        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch aBooleanEditor;
        public System.Type _ListType = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit aCheckEditor;
    }
}
