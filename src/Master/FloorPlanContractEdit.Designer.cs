namespace rental.Master {
    partial class FloorPlanContractEdit {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloorPlanContractEdit));
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aPaidType = new System.Windows.Forms.ComboBox();
            this.aCodeCaption = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.aRent = new memdb.controls.numberinput();
            this.label8 = new System.Windows.Forms.Label();
            this.aMainTab = new System.Windows.Forms.TabControl();
            this.aContractTabPage = new System.Windows.Forms.TabPage();
            this.aEndDateSelectionList = new System.Windows.Forms.ComboBox();
            this.aStatusRemark = new System.Windows.Forms.TextBox();
            this.aImageRemark = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.aImage1 = new DevExpress.XtraEditors.PictureEdit();
            this.aCustomAddress = new System.Windows.Forms.CheckBox();
            this.aArea = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.aSource = new rental.Master.ListingCommand();
            this.label13 = new System.Windows.Forms.Label();
            this.aContractType = new System.Windows.Forms.ComboBox();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.aRef = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aDeposit = new memdb.controls.numberinput();
            this.label9 = new System.Windows.Forms.Label();
            this.aFlatAddressPanel = new System.Windows.Forms.GroupBox();
            this.aBuildingList = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.aFlatAddress2 = new System.Windows.Forms.TextBox();
            this.aFlatAddress = new System.Windows.Forms.TextBox();
            this.aBuilding = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aFloor = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.aBlock = new System.Windows.Forms.TextBox();
            this.aContract = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aRentInd = new System.Windows.Forms.Label();
            this.aCustomerTabPage = new System.Windows.Forms.TabPage();
            this.aCustomer = new rental.Master.CustomerEdit();
            this.aCustomerPanel = new System.Windows.Forms.Panel();
            this.aLoadWeb = new System.Windows.Forms.Button();
            this.aEditCustomer = new System.Windows.Forms.Button();
            this.aClearCustomer = new System.Windows.Forms.Button();
            this.aSearch = new System.Windows.Forms.Button();
            this.aExtraTabPage = new System.Windows.Forms.TabPage();
            this.aExtraInfo = new rental.Master.FloorPlanContractExtra();
            this.aExtraItemTabPage = new System.Windows.Forms.TabPage();
            this.aExtraGridDisplay = new rental.Master.FloorPlanContractExtraGrid();
            this.label19 = new System.Windows.Forms.Label();
            this.aExtraGridTabPage = new System.Windows.Forms.TabPage();
            this.aExtraGridExp = new rental.Master.FloorPlanContractExtraGrid();
            this.label20 = new System.Windows.Forms.Label();
            this.aFileTabPage = new System.Windows.Forms.TabPage();
            this.aFileGridControl = new FileGridControl();
            this.aContactList = new System.Windows.Forms.ComboBox();
            this.aLoadContract = new System.Windows.Forms.Button();
            this.aBottomPanel = new System.Windows.Forms.Panel();
            this.aMainTab.SuspendLayout();
            this.aContractTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aImage1.Properties)).BeginInit();
            this.aFlatAddressPanel.SuspendLayout();
            this.aCustomerTabPage.SuspendLayout();
            this.aCustomerPanel.SuspendLayout();
            this.aExtraTabPage.SuspendLayout();
            this.aExtraItemTabPage.SuspendLayout();
            this.aExtraGridTabPage.SuspendLayout();
            this.aFileTabPage.SuspendLayout();
            this.aBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label15.Location = new System.Drawing.Point(6, 52);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 20);
            this.label15.TabIndex = 43;
            this.label15.Text = "租期:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label16.Location = new System.Drawing.Point(258, 52);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(25, 20);
            this.label16.TabIndex = 44;
            this.label16.Text = "至";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(105, 48);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(138, 28);
            this.aStartDate.TabIndex = 2;
            this.aStartDate.ValueChanged += new System.EventHandler(this.aStartDate_ValueChanged);
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(300, 48);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(138, 28);
            this.aEndDate.TabIndex = 3;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(105, 223);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(397, 80);
            this.aRemark.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label2.Location = new System.Drawing.Point(249, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 50;
            this.label2.Text = "租約:";
            // 
            // aPaidType
            // 
            this.aPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aPaidType.FormattingEnabled = true;
            this.aPaidType.Location = new System.Drawing.Point(300, 83);
            this.aPaidType.Name = "aPaidType";
            this.aPaidType.Size = new System.Drawing.Size(138, 28);
            this.aPaidType.TabIndex = 5;
            this.aPaidType.SelectedIndexChanged += new System.EventHandler(this.aPaidType_SelectedIndexChanged);
            // 
            // aCodeCaption
            // 
            this.aCodeCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCodeCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCodeCaption.Location = new System.Drawing.Point(0, 0);
            this.aCodeCaption.Name = "aCodeCaption";
            this.aCodeCaption.Size = new System.Drawing.Size(1246, 42);
            this.aCodeCaption.TabIndex = 0;
            this.aCodeCaption.Text = "-";
            this.aCodeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label7.Location = new System.Drawing.Point(6, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 20);
            this.label7.TabIndex = 53;
            this.label7.Text = "租金:";
            // 
            // aRent
            // 
            this.aRent.AllowDecimal = true;
            this.aRent.AllowEmpty = false;
            this.aRent.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aRent.Location = new System.Drawing.Point(105, 83);
            this.aRent.Name = "aRent";
            this.aRent.Size = new System.Drawing.Size(138, 28);
            this.aRent.TabIndex = 4;
            this.aRent.Text = "0";
            this.aRent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aRent.TextChanged += new System.EventHandler(this.aRent_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 223);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 55;
            this.label8.Text = "備註:";
            // 
            // aMainTab
            // 
            this.aMainTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aMainTab.Controls.Add(this.aContractTabPage);
            this.aMainTab.Controls.Add(this.aCustomerTabPage);
            this.aMainTab.Controls.Add(this.aExtraTabPage);
            this.aMainTab.Controls.Add(this.aExtraItemTabPage);
            this.aMainTab.Controls.Add(this.aExtraGridTabPage);
            this.aMainTab.Controls.Add(this.aFileTabPage);
            this.aMainTab.Location = new System.Drawing.Point(9, 45);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedIndex = 0;
            this.aMainTab.Size = new System.Drawing.Size(1234, 455);
            this.aMainTab.TabIndex = 3;
            // 
            // aContractTabPage
            // 
            this.aContractTabPage.Controls.Add(this.aEndDateSelectionList);
            this.aContractTabPage.Controls.Add(this.aStatusRemark);
            this.aContractTabPage.Controls.Add(this.aImageRemark);
            this.aContractTabPage.Controls.Add(this.label21);
            this.aContractTabPage.Controls.Add(this.label18);
            this.aContractTabPage.Controls.Add(this.aImage1);
            this.aContractTabPage.Controls.Add(this.aCustomAddress);
            this.aContractTabPage.Controls.Add(this.aArea);
            this.aContractTabPage.Controls.Add(this.label14);
            this.aContractTabPage.Controls.Add(this.label22);
            this.aContractTabPage.Controls.Add(this.label23);
            this.aContractTabPage.Controls.Add(this.aSource);
            this.aContractTabPage.Controls.Add(this.label13);
            this.aContractTabPage.Controls.Add(this.aContractType);
            this.aContractTabPage.Controls.Add(this.aDate);
            this.aContractTabPage.Controls.Add(this.label12);
            this.aContractTabPage.Controls.Add(this.aRef);
            this.aContractTabPage.Controls.Add(this.label11);
            this.aContractTabPage.Controls.Add(this.aDeposit);
            this.aContractTabPage.Controls.Add(this.label9);
            this.aContractTabPage.Controls.Add(this.aFlatAddressPanel);
            this.aContractTabPage.Controls.Add(this.aContract);
            this.aContractTabPage.Controls.Add(this.label2);
            this.aContractTabPage.Controls.Add(this.label6);
            this.aContractTabPage.Controls.Add(this.aEndDate);
            this.aContractTabPage.Controls.Add(this.aStartDate);
            this.aContractTabPage.Controls.Add(this.label8);
            this.aContractTabPage.Controls.Add(this.label16);
            this.aContractTabPage.Controls.Add(this.aRent);
            this.aContractTabPage.Controls.Add(this.label15);
            this.aContractTabPage.Controls.Add(this.label7);
            this.aContractTabPage.Controls.Add(this.aRemark);
            this.aContractTabPage.Controls.Add(this.aPaidType);
            this.aContractTabPage.Controls.Add(this.aRentInd);
            this.aContractTabPage.Location = new System.Drawing.Point(4, 29);
            this.aContractTabPage.Name = "aContractTabPage";
            this.aContractTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.aContractTabPage.Size = new System.Drawing.Size(1226, 422);
            this.aContractTabPage.TabIndex = 0;
            this.aContractTabPage.Text = "租約資料";
            this.aContractTabPage.UseVisualStyleBackColor = true;
            // 
            // aEndDateSelectionList
            // 
            this.aEndDateSelectionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aEndDateSelectionList.FormattingEnabled = true;
            this.aEndDateSelectionList.Location = new System.Drawing.Point(443, 47);
            this.aEndDateSelectionList.Name = "aEndDateSelectionList";
            this.aEndDateSelectionList.Size = new System.Drawing.Size(52, 28);
            this.aEndDateSelectionList.TabIndex = 76;
            this.aEndDateSelectionList.TabStop = false;
            this.aEndDateSelectionList.SelectedIndexChanged += new System.EventHandler(this.aEndDateSelectionList_SelectedIndexChanged);
            // 
            // aStatusRemark
            // 
            this.aStatusRemark.Location = new System.Drawing.Point(105, 345);
            this.aStatusRemark.Multiline = true;
            this.aStatusRemark.Name = "aStatusRemark";
            this.aStatusRemark.ReadOnly = true;
            this.aStatusRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aStatusRemark.Size = new System.Drawing.Size(397, 71);
            this.aStatusRemark.TabIndex = 75;
            this.aStatusRemark.TabStop = false;
            // 
            // aImageRemark
            // 
            this.aImageRemark.AutoSize = true;
            this.aImageRemark.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aImageRemark.Location = new System.Drawing.Point(895, 204);
            this.aImageRemark.Name = "aImageRemark";
            this.aImageRemark.Size = new System.Drawing.Size(14, 17);
            this.aImageRemark.TabIndex = 74;
            this.aImageRemark.Text = "-";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label21.Location = new System.Drawing.Point(941, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(85, 17);
            this.label21.TabIndex = 73;
            this.label21.Text = "(最大 500KB)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(894, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 20);
            this.label18.TabIndex = 73;
            this.label18.Text = "圖片";
            // 
            // aImage1
            // 
            this.aImage1.Location = new System.Drawing.Point(898, 44);
            this.aImage1.Name = "aImage1";
            this.aImage1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.aImage1.Size = new System.Drawing.Size(187, 157);
            this.aImage1.TabIndex = 72;
            this.aImage1.EditValueChanged += new System.EventHandler(this.aImage1_EditValueChanged);
            // 
            // aCustomAddress
            // 
            this.aCustomAddress.AutoSize = true;
            this.aCustomAddress.Location = new System.Drawing.Point(515, 11);
            this.aCustomAddress.Name = "aCustomAddress";
            this.aCustomAddress.Size = new System.Drawing.Size(92, 24);
            this.aCustomAddress.TabIndex = 55;
            this.aCustomAddress.Text = "自訂地址";
            this.aCustomAddress.UseVisualStyleBackColor = true;
            this.aCustomAddress.CheckedChanged += new System.EventHandler(this.aCustomAddress_CheckedChanged);
            // 
            // aArea
            // 
            this.aArea.Location = new System.Drawing.Point(105, 189);
            this.aArea.Name = "aArea";
            this.aArea.Size = new System.Drawing.Size(397, 28);
            this.aArea.TabIndex = 9;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 193);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 20);
            this.label14.TabIndex = 70;
            this.label14.Text = "面積:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 348);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 20);
            this.label22.TabIndex = 68;
            this.label22.Text = "內部備註:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 314);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(45, 20);
            this.label23.TabIndex = 68;
            this.label23.Text = "來源:";
            // 
            // aSource
            // 
            this.aSource.Caption = "";
            this.aSource.CheckSql = "";
            this.aSource.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aSource.CheckSqlList")));
            this.aSource.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aSource.Location = new System.Drawing.Point(102, 307);
            this.aSource.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aSource.Name = "aSource";
            this.aSource.SelectedValue = null;
            this.aSource.ShowAmount = false;
            this.aSource.Size = new System.Drawing.Size(343, 41);
            this.aSource.TabIndex = 11;
            this.aSource.Type = rental.ListingType.Area;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label13.Location = new System.Drawing.Point(249, 121);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 20);
            this.label13.TabIndex = 65;
            this.label13.Text = "類別:";
            // 
            // aContractType
            // 
            this.aContractType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aContractType.FormattingEnabled = true;
            this.aContractType.Location = new System.Drawing.Point(300, 117);
            this.aContractType.Name = "aContractType";
            this.aContractType.Size = new System.Drawing.Size(138, 28);
            this.aContractType.TabIndex = 7;
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(364, 11);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(138, 28);
            this.aDate.TabIndex = 1;
            this.aDate.ValueChanged += new System.EventHandler(this.aDate_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(313, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 20);
            this.label12.TabIndex = 63;
            this.label12.Text = "日期:";
            // 
            // aRef
            // 
            this.aRef.Location = new System.Drawing.Point(105, 155);
            this.aRef.Name = "aRef";
            this.aRef.Size = new System.Drawing.Size(397, 28);
            this.aRef.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 159);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 20);
            this.label11.TabIndex = 61;
            this.label11.Text = "智能卡號碼:";
            // 
            // aDeposit
            // 
            this.aDeposit.AllowDecimal = true;
            this.aDeposit.AllowEmpty = false;
            this.aDeposit.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aDeposit.Location = new System.Drawing.Point(105, 117);
            this.aDeposit.Name = "aDeposit";
            this.aDeposit.Size = new System.Drawing.Size(138, 28);
            this.aDeposit.TabIndex = 6;
            this.aDeposit.Text = "0";
            this.aDeposit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label9.Location = new System.Drawing.Point(6, 120);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 20);
            this.label9.TabIndex = 59;
            this.label9.Text = "按金:";
            // 
            // aFlatAddressPanel
            // 
            this.aFlatAddressPanel.Controls.Add(this.aBuildingList);
            this.aFlatAddressPanel.Controls.Add(this.label17);
            this.aFlatAddressPanel.Controls.Add(this.label10);
            this.aFlatAddressPanel.Controls.Add(this.aName);
            this.aFlatAddressPanel.Controls.Add(this.aFlatAddress2);
            this.aFlatAddressPanel.Controls.Add(this.aFlatAddress);
            this.aFlatAddressPanel.Controls.Add(this.aBuilding);
            this.aFlatAddressPanel.Controls.Add(this.label3);
            this.aFlatAddressPanel.Controls.Add(this.label5);
            this.aFlatAddressPanel.Controls.Add(this.aFloor);
            this.aFlatAddressPanel.Controls.Add(this.label1);
            this.aFlatAddressPanel.Controls.Add(this.label4);
            this.aFlatAddressPanel.Controls.Add(this.aBlock);
            this.aFlatAddressPanel.Location = new System.Drawing.Point(515, 44);
            this.aFlatAddressPanel.Name = "aFlatAddressPanel";
            this.aFlatAddressPanel.Size = new System.Drawing.Size(361, 300);
            this.aFlatAddressPanel.TabIndex = 12;
            this.aFlatAddressPanel.TabStop = false;
            this.aFlatAddressPanel.Text = "迷你倉資料";
            // 
            // aBuildingList
            // 
            this.aBuildingList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aBuildingList.FormattingEnabled = true;
            this.aBuildingList.Location = new System.Drawing.Point(103, 71);
            this.aBuildingList.Name = "aBuildingList";
            this.aBuildingList.Size = new System.Drawing.Size(236, 28);
            this.aBuildingList.TabIndex = 1;
            this.aBuildingList.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(24, 166);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 20);
            this.label17.TabIndex = 54;
            this.label17.Text = "英文地址:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 108);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 20);
            this.label10.TabIndex = 54;
            this.label10.Text = "中文地址:";
            // 
            // aName
            // 
            this.aName.Enabled = false;
            this.aName.Location = new System.Drawing.Point(103, 37);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(236, 28);
            this.aName.TabIndex = 0;
            // 
            // aFlatAddress2
            // 
            this.aFlatAddress2.Enabled = false;
            this.aFlatAddress2.Location = new System.Drawing.Point(104, 163);
            this.aFlatAddress2.Multiline = true;
            this.aFlatAddress2.Name = "aFlatAddress2";
            this.aFlatAddress2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aFlatAddress2.Size = new System.Drawing.Size(236, 52);
            this.aFlatAddress2.TabIndex = 3;
            // 
            // aFlatAddress
            // 
            this.aFlatAddress.Enabled = false;
            this.aFlatAddress.Location = new System.Drawing.Point(103, 105);
            this.aFlatAddress.Multiline = true;
            this.aFlatAddress.Name = "aFlatAddress";
            this.aFlatAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aFlatAddress.Size = new System.Drawing.Size(236, 52);
            this.aFlatAddress.TabIndex = 2;
            // 
            // aBuilding
            // 
            this.aBuilding.Enabled = false;
            this.aBuilding.Location = new System.Drawing.Point(103, 71);
            this.aBuilding.Name = "aBuilding";
            this.aBuilding.Size = new System.Drawing.Size(236, 28);
            this.aBuilding.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 50;
            this.label3.Text = "名稱:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 20);
            this.label5.TabIndex = 53;
            this.label5.Text = "大廈:";
            // 
            // aFloor
            // 
            this.aFloor.Enabled = false;
            this.aFloor.Location = new System.Drawing.Point(103, 221);
            this.aFloor.Name = "aFloor";
            this.aFloor.Size = new System.Drawing.Size(90, 28);
            this.aFloor.TabIndex = 4;
            this.aFloor.TextChanged += new System.EventHandler(this.aFloor_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(199, 225);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 51;
            this.label1.Text = "單位:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 225);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 20);
            this.label4.TabIndex = 52;
            this.label4.Text = "樓層:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // aBlock
            // 
            this.aBlock.Enabled = false;
            this.aBlock.Location = new System.Drawing.Point(250, 221);
            this.aBlock.Name = "aBlock";
            this.aBlock.Size = new System.Drawing.Size(90, 28);
            this.aBlock.TabIndex = 5;
            this.aBlock.TextChanged += new System.EventHandler(this.aBlock_TextChanged);
            // 
            // aContract
            // 
            this.aContract.Enabled = false;
            this.aContract.Location = new System.Drawing.Point(105, 11);
            this.aContract.Name = "aContract";
            this.aContract.Size = new System.Drawing.Size(202, 28);
            this.aContract.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 57;
            this.label6.Text = "租約號碼:";
            // 
            // aRentInd
            // 
            this.aRentInd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.aRentInd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aRentInd.Location = new System.Drawing.Point(5, 43);
            this.aRentInd.Name = "aRentInd";
            this.aRentInd.Size = new System.Drawing.Size(497, 107);
            this.aRentInd.TabIndex = 71;
            // 
            // aCustomerTabPage
            // 
            this.aCustomerTabPage.Controls.Add(this.aCustomer);
            this.aCustomerTabPage.Controls.Add(this.aCustomerPanel);
            this.aCustomerTabPage.Location = new System.Drawing.Point(4, 29);
            this.aCustomerTabPage.Name = "aCustomerTabPage";
            this.aCustomerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.aCustomerTabPage.Size = new System.Drawing.Size(1226, 422);
            this.aCustomerTabPage.TabIndex = 1;
            this.aCustomerTabPage.Text = "租客資料";
            this.aCustomerTabPage.UseVisualStyleBackColor = true;
            // 
            // aCustomer
            // 
            this.aCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomer.Location = new System.Drawing.Point(3, 50);
            this.aCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.aCustomer.Name = "aCustomer";
            this.aCustomer.Size = new System.Drawing.Size(1220, 369);
            this.aCustomer.TabIndex = 4;
            // 
            // aCustomerPanel
            // 
            this.aCustomerPanel.Controls.Add(this.aLoadWeb);
            this.aCustomerPanel.Controls.Add(this.aEditCustomer);
            this.aCustomerPanel.Controls.Add(this.aClearCustomer);
            this.aCustomerPanel.Controls.Add(this.aSearch);
            this.aCustomerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCustomerPanel.Location = new System.Drawing.Point(3, 3);
            this.aCustomerPanel.Name = "aCustomerPanel";
            this.aCustomerPanel.Size = new System.Drawing.Size(1220, 47);
            this.aCustomerPanel.TabIndex = 0;
            // 
            // aLoadWeb
            // 
            this.aLoadWeb.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aLoadWeb.Location = new System.Drawing.Point(12, 6);
            this.aLoadWeb.Name = "aLoadWeb";
            this.aLoadWeb.Size = new System.Drawing.Size(127, 33);
            this.aLoadWeb.TabIndex = 0;
            this.aLoadWeb.Text = "下載資料";
            this.aLoadWeb.UseVisualStyleBackColor = true;
            this.aLoadWeb.Click += new System.EventHandler(this.aLoadWeb_Click);
            // 
            // aEditCustomer
            // 
            this.aEditCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aEditCustomer.Location = new System.Drawing.Point(603, 6);
            this.aEditCustomer.Name = "aEditCustomer";
            this.aEditCustomer.Size = new System.Drawing.Size(76, 33);
            this.aEditCustomer.TabIndex = 1;
            this.aEditCustomer.Text = "修改";
            this.aEditCustomer.UseVisualStyleBackColor = true;
            this.aEditCustomer.Click += new System.EventHandler(this.aEditCustomer_Click);
            // 
            // aClearCustomer
            // 
            this.aClearCustomer.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aClearCustomer.Location = new System.Drawing.Point(785, 6);
            this.aClearCustomer.Name = "aClearCustomer";
            this.aClearCustomer.Size = new System.Drawing.Size(76, 33);
            this.aClearCustomer.TabIndex = 3;
            this.aClearCustomer.Text = "清除";
            this.aClearCustomer.UseVisualStyleBackColor = true;
            this.aClearCustomer.Click += new System.EventHandler(this.aClearCustomer_Click);
            // 
            // aSearch
            // 
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
            this.aSearch.Location = new System.Drawing.Point(703, 6);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(76, 33);
            this.aSearch.TabIndex = 2;
            this.aSearch.Text = "尋找";
            this.aSearch.UseVisualStyleBackColor = true;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aExtraTabPage
            // 
            this.aExtraTabPage.Controls.Add(this.aExtraInfo);
            this.aExtraTabPage.Location = new System.Drawing.Point(4, 29);
            this.aExtraTabPage.Name = "aExtraTabPage";
            this.aExtraTabPage.Size = new System.Drawing.Size(1226, 422);
            this.aExtraTabPage.TabIndex = 2;
            this.aExtraTabPage.Text = "其他資料";
            this.aExtraTabPage.UseVisualStyleBackColor = true;
            // 
            // aExtraInfo
            // 
            this.aExtraInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aExtraInfo.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aExtraInfo.Location = new System.Drawing.Point(0, 0);
            this.aExtraInfo.Margin = new System.Windows.Forms.Padding(5);
            this.aExtraInfo.Name = "aExtraInfo";
            this.aExtraInfo.Padding = new System.Windows.Forms.Padding(5);
            this.aExtraInfo.Size = new System.Drawing.Size(1226, 422);
            this.aExtraInfo.TabIndex = 0;
            // 
            // aExtraItemTabPage
            // 
            this.aExtraItemTabPage.Controls.Add(this.aExtraGridDisplay);
            this.aExtraItemTabPage.Controls.Add(this.label19);
            this.aExtraItemTabPage.Location = new System.Drawing.Point(4, 29);
            this.aExtraItemTabPage.Name = "aExtraItemTabPage";
            this.aExtraItemTabPage.Padding = new System.Windows.Forms.Padding(5);
            this.aExtraItemTabPage.Size = new System.Drawing.Size(1226, 422);
            this.aExtraItemTabPage.TabIndex = 3;
            this.aExtraItemTabPage.Text = "其他資料 2";
            this.aExtraItemTabPage.UseVisualStyleBackColor = true;
            // 
            // aExtraGridDisplay
            // 
            this.aExtraGridDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aExtraGridDisplay.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aExtraGridDisplay.Group = 0;
            this.aExtraGridDisplay.IsExp = false;
            this.aExtraGridDisplay.Key = null;
            this.aExtraGridDisplay.Location = new System.Drawing.Point(5, 31);
            this.aExtraGridDisplay.Margin = new System.Windows.Forms.Padding(5);
            this.aExtraGridDisplay.Name = "aExtraGridDisplay";
            this.aExtraGridDisplay.Size = new System.Drawing.Size(1216, 386);
            this.aExtraGridDisplay.TabIndex = 7;
            // 
            // label19
            // 
            this.label19.Dock = System.Windows.Forms.DockStyle.Top;
            this.label19.Location = new System.Drawing.Point(5, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(1216, 26);
            this.label19.TabIndex = 6;
            this.label19.Text = "以下項目只作顯示功能(只在合約中顯示)";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aExtraGridTabPage
            // 
            this.aExtraGridTabPage.Controls.Add(this.aExtraGridExp);
            this.aExtraGridTabPage.Controls.Add(this.label20);
            this.aExtraGridTabPage.Location = new System.Drawing.Point(4, 29);
            this.aExtraGridTabPage.Name = "aExtraGridTabPage";
            this.aExtraGridTabPage.Padding = new System.Windows.Forms.Padding(5);
            this.aExtraGridTabPage.Size = new System.Drawing.Size(1226, 422);
            this.aExtraGridTabPage.TabIndex = 5;
            this.aExtraGridTabPage.Text = "費用資料";
            this.aExtraGridTabPage.UseVisualStyleBackColor = true;
            // 
            // aExtraGridExp
            // 
            this.aExtraGridExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aExtraGridExp.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aExtraGridExp.Group = 0;
            this.aExtraGridExp.IsExp = false;
            this.aExtraGridExp.Key = null;
            this.aExtraGridExp.Location = new System.Drawing.Point(5, 59);
            this.aExtraGridExp.Margin = new System.Windows.Forms.Padding(5);
            this.aExtraGridExp.Name = "aExtraGridExp";
            this.aExtraGridExp.Size = new System.Drawing.Size(1216, 358);
            this.aExtraGridExp.TabIndex = 0;
            // 
            // label20
            // 
            this.label20.Dock = System.Windows.Forms.DockStyle.Top;
            this.label20.Location = new System.Drawing.Point(5, 5);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(1216, 54);
            this.label20.TabIndex = 5;
            this.label20.Text = "以下項目會自動生產費用 (必須有開始日期，並在合約、發票及通知書中顯示)。只有是 [月" +
    "] 才會生產多個月的費用。如選「自訂日期」，只會跟開始及結束日期生產一項費用。";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aFileTabPage
            // 
            this.aFileTabPage.Controls.Add(this.aFileGridControl);
            this.aFileTabPage.Location = new System.Drawing.Point(4, 29);
            this.aFileTabPage.Name = "aFileTabPage";
            this.aFileTabPage.Size = new System.Drawing.Size(1226, 422);
            this.aFileTabPage.TabIndex = 6;
            this.aFileTabPage.Text = "檔案";
            this.aFileTabPage.UseVisualStyleBackColor = true;
            // 
            // aFileGridControl
            // 
            this.aFileGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aFileGridControl.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aFileGridControl.Location = new System.Drawing.Point(0, 0);
            this.aFileGridControl.Margin = new System.Windows.Forms.Padding(5);
            this.aFileGridControl.Name = "aFileGridControl";
            this.aFileGridControl.Size = new System.Drawing.Size(1226, 422);
            this.aFileGridControl.TabIndex = 0;
            // 
            // aContactList
            // 
            this.aContactList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aContactList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.aContactList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aContactList.FormattingEnabled = true;
            this.aContactList.Location = new System.Drawing.Point(13, 4);
            this.aContactList.Name = "aContactList";
            this.aContactList.Size = new System.Drawing.Size(664, 29);
            this.aContactList.TabIndex = 1;
            this.aContactList.TabStop = false;
            this.aContactList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.aContactList_DrawItem);
            // 
            // aLoadContract
            // 
            this.aLoadContract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aLoadContract.Location = new System.Drawing.Point(687, 4);
            this.aLoadContract.Name = "aLoadContract";
            this.aLoadContract.Size = new System.Drawing.Size(56, 28);
            this.aLoadContract.TabIndex = 2;
            this.aLoadContract.TabStop = false;
            this.aLoadContract.Text = "查看";
            this.aLoadContract.UseVisualStyleBackColor = true;
            this.aLoadContract.Click += new System.EventHandler(this.aLoadContract_Click);
            // 
            // aBottomPanel
            // 
            this.aBottomPanel.Controls.Add(this.aLoadContract);
            this.aBottomPanel.Controls.Add(this.aContactList);
            this.aBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aBottomPanel.Location = new System.Drawing.Point(0, 502);
            this.aBottomPanel.Name = "aBottomPanel";
            this.aBottomPanel.Size = new System.Drawing.Size(1246, 38);
            this.aBottomPanel.TabIndex = 4;
            this.aBottomPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.aBottomPanel_Paint);
            // 
            // FloorPlanContractEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTab);
            this.Controls.Add(this.aCodeCaption);
            this.Controls.Add(this.aBottomPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FloorPlanContractEdit";
            this.Size = new System.Drawing.Size(1246, 540);
            this.aMainTab.ResumeLayout(false);
            this.aContractTabPage.ResumeLayout(false);
            this.aContractTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aImage1.Properties)).EndInit();
            this.aFlatAddressPanel.ResumeLayout(false);
            this.aFlatAddressPanel.PerformLayout();
            this.aCustomerTabPage.ResumeLayout(false);
            this.aCustomerPanel.ResumeLayout(false);
            this.aExtraTabPage.ResumeLayout(false);
            this.aExtraItemTabPage.ResumeLayout(false);
            this.aExtraGridTabPage.ResumeLayout(false);
            this.aFileTabPage.ResumeLayout(false);
            this.aBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
