namespace rental.General {
  public partial class ExportReportForm : System.Windows.Forms.Form {
    private void InitializeComponent() {
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportReportForm));
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
      this.aMainTabSetting = new System.Windows.Forms.TabControl();
      this.aTabPageInvoiceEmail = new System.Windows.Forms.TabPage();
      this.aDeleteFileAfterEmail = new System.Windows.Forms.CheckBox();
      this.aInvoiceKeywords2 = new System.Windows.Forms.Label();
      this.aInvoiceAttachmentSize = new DevExpress.XtraEditors.LabelControl();
      this.aInvoiceEmailSubject = new System.Windows.Forms.TextBox();
      this.aInvoiceKeywords = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.aInvoiceAttachmentAdd = new System.Windows.Forms.Button();
      this.aInvoiceAttachment = new System.Windows.Forms.TextBox();
      this.aInvoiceEmailEdit = new System.Windows.Forms.CheckBox();
      this.aInvoiceEmailBody = new System.Windows.Forms.TextBox();
      this.aTabPageInvoiceExport = new System.Windows.Forms.TabPage();
      this.label3 = new System.Windows.Forms.Label();
      this.aExportPath = new DevExpress.XtraEditors.ButtonEdit();
      this.aTabPageSetup = new System.Windows.Forms.TabPage();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.aSendBCCEmail = new DevExpress.XtraEditors.MemoEdit();
      this.aSendCCEmail = new DevExpress.XtraEditors.MemoEdit();
      this.label9 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.aSendTesting = new System.Windows.Forms.Button();
      this.aSMTPServer = new DevExpress.XtraEditors.ButtonEdit();
      this.aSMTPSSL = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.aSMTPPort = new DevExpress.XtraEditors.ButtonEdit();
      this.aSMTPPassword = new DevExpress.XtraEditors.ButtonEdit();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.aSMTPLogin = new DevExpress.XtraEditors.ButtonEdit();
      this.aInvoiceExport = new System.Windows.Forms.Button();
      this.aInvoiceOutstandingOnly = new System.Windows.Forms.CheckBox();
      this.aInvoiceStartDate = new System.Windows.Forms.DateTimePicker();
      this.aInvoiceEndDate = new System.Windows.Forms.DateTimePicker();
      this.label10 = new System.Windows.Forms.Label();
      this.aInvoiceDateCaption = new System.Windows.Forms.Label();
      this.aMainPanel = new System.Windows.Forms.Panel();
      this.aInvoiceSettingCancel = new memdb.controls.button();
      this.aInvoiceSettingShow = new memdb.controls.button();
      this.aInvoiceSettingSave = new memdb.controls.button();
      this.aClose = new memdb.controls.button();
      this.aMessage = new System.Windows.Forms.TextBox();
      this.aTopPanel = new System.Windows.Forms.Panel();
      this.aTypeCaption = new System.Windows.Forms.Label();
      this.aType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
      this.aInvoicePrint = new System.Windows.Forms.Button();
      this.aExportOptions = new DevExpress.XtraEditors.RadioGroup();
      this.aUnselectAll = new System.Windows.Forms.Button();
      this.aSelectAll = new System.Windows.Forms.Button();
      this.label14 = new System.Windows.Forms.Label();
      this.aCustomerEmail = new DevExpress.XtraEditors.ButtonEdit();
      this.label13 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.aCustomerTel = new DevExpress.XtraEditors.ButtonEdit();
      this.aCustomerName = new DevExpress.XtraEditors.ButtonEdit();
      this.aCustomerCode = new DevExpress.XtraEditors.ButtonEdit();
      this.aLoadData = new System.Windows.Forms.Button();
      this.aSendToTestEmail = new System.Windows.Forms.CheckBox();
      this.aTestEmail = new DevExpress.XtraEditors.ButtonEdit();
      this.aInvoiceEmail = new System.Windows.Forms.Button();
      this.aMainSplit = new System.Windows.Forms.SplitContainer();
      this.aMainGrid = new DevExpress.XtraGrid.GridControl();
      this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.aMainTabSetting.SuspendLayout();
      this.aTabPageInvoiceEmail.SuspendLayout();
      this.aTabPageInvoiceExport.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aExportPath.Properties)).BeginInit();
      this.aTabPageSetup.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aSendBCCEmail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSendCCEmail.Properties)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPServer.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPPort.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPLogin.Properties)).BeginInit();
      this.aMainPanel.SuspendLayout();
      this.aTopPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aExportOptions.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerEmail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerTel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aTestEmail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
      this.aMainSplit.Panel1.SuspendLayout();
      this.aMainSplit.Panel2.SuspendLayout();
      this.aMainSplit.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // aMainTabSetting
      // 
      this.aMainTabSetting.Controls.Add(this.aTabPageInvoiceEmail);
      this.aMainTabSetting.Controls.Add(this.aTabPageInvoiceExport);
      this.aMainTabSetting.Controls.Add(this.aTabPageSetup);
      this.aMainTabSetting.Dock = System.Windows.Forms.DockStyle.Top;
      this.aMainTabSetting.Location = new System.Drawing.Point(5, 188);
      this.aMainTabSetting.Name = "aMainTabSetting";
      this.aMainTabSetting.SelectedIndex = 0;
      this.aMainTabSetting.Size = new System.Drawing.Size(1174, 596);
      this.aMainTabSetting.TabIndex = 1;
      this.aMainTabSetting.SelectedIndexChanged += new System.EventHandler(this.aMainTab_SelectedIndexChanged);
      // 
      // aTabPageInvoiceEmail
      // 
      this.aTabPageInvoiceEmail.Controls.Add(this.aDeleteFileAfterEmail);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceKeywords2);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceAttachmentSize);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceEmailSubject);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceKeywords);
      this.aTabPageInvoiceEmail.Controls.Add(this.label2);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceAttachmentAdd);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceAttachment);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceEmailEdit);
      this.aTabPageInvoiceEmail.Controls.Add(this.aInvoiceEmailBody);
      this.aTabPageInvoiceEmail.Location = new System.Drawing.Point(4, 29);
      this.aTabPageInvoiceEmail.Name = "aTabPageInvoiceEmail";
      this.aTabPageInvoiceEmail.Padding = new System.Windows.Forms.Padding(3);
      this.aTabPageInvoiceEmail.Size = new System.Drawing.Size(1166, 563);
      this.aTabPageInvoiceEmail.TabIndex = 0;
      this.aTabPageInvoiceEmail.Text = "電郵發票";
      this.aTabPageInvoiceEmail.UseVisualStyleBackColor = true;
      // 
      // aDeleteFileAfterEmail
      // 
      this.aDeleteFileAfterEmail.AutoSize = true;
      this.aDeleteFileAfterEmail.Checked = true;
      this.aDeleteFileAfterEmail.CheckState = System.Windows.Forms.CheckState.Checked;
      this.aDeleteFileAfterEmail.Location = new System.Drawing.Point(593, 357);
      this.aDeleteFileAfterEmail.Name = "aDeleteFileAfterEmail";
      this.aDeleteFileAfterEmail.Size = new System.Drawing.Size(172, 24);
      this.aDeleteFileAfterEmail.TabIndex = 35;
      this.aDeleteFileAfterEmail.Text = "電郵後刪除匯出發票";
      this.aDeleteFileAfterEmail.UseVisualStyleBackColor = true;
      this.aDeleteFileAfterEmail.CheckedChanged += new System.EventHandler(this.OnValueChanged);
      // 
      // aInvoiceKeywords2
      // 
      this.aInvoiceKeywords2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aInvoiceKeywords2.Location = new System.Drawing.Point(300, 396);
      this.aInvoiceKeywords2.Name = "aInvoiceKeywords2";
      this.aInvoiceKeywords2.Size = new System.Drawing.Size(277, 117);
      this.aInvoiceKeywords2.TabIndex = 34;
      // 
      // aInvoiceAttachmentSize
      // 
      this.aInvoiceAttachmentSize.AllowHtmlString = true;
      this.aInvoiceAttachmentSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.aInvoiceAttachmentSize.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aInvoiceAttachmentSize.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.aInvoiceAttachmentSize.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.aInvoiceAttachmentSize.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.aInvoiceAttachmentSize.Location = new System.Drawing.Point(692, 299);
      this.aInvoiceAttachmentSize.Name = "aInvoiceAttachmentSize";
      this.aInvoiceAttachmentSize.Size = new System.Drawing.Size(460, 33);
      this.aInvoiceAttachmentSize.TabIndex = 33;
      this.aInvoiceAttachmentSize.Text = "-";
      // 
      // aInvoiceEmailSubject
      // 
      this.aInvoiceEmailSubject.Location = new System.Drawing.Point(11, 50);
      this.aInvoiceEmailSubject.Name = "aInvoiceEmailSubject";
      this.aInvoiceEmailSubject.ReadOnly = true;
      this.aInvoiceEmailSubject.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.aInvoiceEmailSubject.Size = new System.Drawing.Size(566, 28);
      this.aInvoiceEmailSubject.TabIndex = 32;
      this.aInvoiceEmailSubject.TextChanged += new System.EventHandler(this.OnValueChanged);
      // 
      // aInvoiceKeywords
      // 
      this.aInvoiceKeywords.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aInvoiceKeywords.Location = new System.Drawing.Point(11, 396);
      this.aInvoiceKeywords.Name = "aInvoiceKeywords";
      this.aInvoiceKeywords.Size = new System.Drawing.Size(277, 117);
      this.aInvoiceKeywords.TabIndex = 8;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(589, 27);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(183, 20);
      this.label2.TabIndex = 5;
      this.label2.Text = "附件 (每行一個檔案路徑)";
      // 
      // aInvoiceAttachmentAdd
      // 
      this.aInvoiceAttachmentAdd.Location = new System.Drawing.Point(593, 297);
      this.aInvoiceAttachmentAdd.Name = "aInvoiceAttachmentAdd";
      this.aInvoiceAttachmentAdd.Size = new System.Drawing.Size(93, 36);
      this.aInvoiceAttachmentAdd.TabIndex = 7;
      this.aInvoiceAttachmentAdd.Text = "新增附件";
      this.aInvoiceAttachmentAdd.UseVisualStyleBackColor = true;
      this.aInvoiceAttachmentAdd.Click += new System.EventHandler(this.aInvoiceAttachmentAdd_Click);
      // 
      // aInvoiceAttachment
      // 
      this.aInvoiceAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.aInvoiceAttachment.Location = new System.Drawing.Point(593, 50);
      this.aInvoiceAttachment.Multiline = true;
      this.aInvoiceAttachment.Name = "aInvoiceAttachment";
      this.aInvoiceAttachment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.aInvoiceAttachment.Size = new System.Drawing.Size(559, 241);
      this.aInvoiceAttachment.TabIndex = 6;
      this.aInvoiceAttachment.WordWrap = false;
      this.aInvoiceAttachment.TextChanged += new System.EventHandler(this.aInvoiceAttachment_TextChanged);
      // 
      // aInvoiceEmailEdit
      // 
      this.aInvoiceEmailEdit.AutoSize = true;
      this.aInvoiceEmailEdit.Location = new System.Drawing.Point(10, 20);
      this.aInvoiceEmailEdit.Name = "aInvoiceEmailEdit";
      this.aInvoiceEmailEdit.Size = new System.Drawing.Size(124, 24);
      this.aInvoiceEmailEdit.TabIndex = 3;
      this.aInvoiceEmailEdit.Text = "修改電郵內容";
      this.aInvoiceEmailEdit.UseVisualStyleBackColor = true;
      this.aInvoiceEmailEdit.CheckedChanged += new System.EventHandler(this.aInvoiceEmailEdit_CheckedChanged);
      // 
      // aInvoiceEmailBody
      // 
      this.aInvoiceEmailBody.Location = new System.Drawing.Point(11, 84);
      this.aInvoiceEmailBody.Multiline = true;
      this.aInvoiceEmailBody.Name = "aInvoiceEmailBody";
      this.aInvoiceEmailBody.ReadOnly = true;
      this.aInvoiceEmailBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.aInvoiceEmailBody.Size = new System.Drawing.Size(566, 297);
      this.aInvoiceEmailBody.TabIndex = 4;
      this.aInvoiceEmailBody.WordWrap = false;
      this.aInvoiceEmailBody.TextChanged += new System.EventHandler(this.OnValueChanged);
      // 
      // aTabPageInvoiceExport
      // 
      this.aTabPageInvoiceExport.Controls.Add(this.label3);
      this.aTabPageInvoiceExport.Controls.Add(this.aExportPath);
      this.aTabPageInvoiceExport.Location = new System.Drawing.Point(4, 29);
      this.aTabPageInvoiceExport.Name = "aTabPageInvoiceExport";
      this.aTabPageInvoiceExport.Padding = new System.Windows.Forms.Padding(3);
      this.aTabPageInvoiceExport.Size = new System.Drawing.Size(1166, 563);
      this.aTabPageInvoiceExport.TabIndex = 1;
      this.aTabPageInvoiceExport.Text = "匯出發票";
      this.aTabPageInvoiceExport.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(10, 20);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(171, 20);
      this.label3.TabIndex = 30;
      this.label3.Text = "匯出路徑 (儲存在本機):";
      // 
      // aExportPath
      // 
      this.aExportPath.Location = new System.Drawing.Point(14, 43);
      this.aExportPath.Name = "aExportPath";
      this.aExportPath.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aExportPath.Properties.Appearance.Options.UseFont = true;
      this.aExportPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
      this.aExportPath.Size = new System.Drawing.Size(520, 26);
      this.aExportPath.TabIndex = 0;
      this.aExportPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.aExportPath_ButtonClick);
      this.aExportPath.EditValueChanged += new System.EventHandler(this.OnValueChanged);
      // 
      // aTabPageSetup
      // 
      this.aTabPageSetup.Controls.Add(this.groupBox2);
      this.aTabPageSetup.Controls.Add(this.groupBox1);
      this.aTabPageSetup.Location = new System.Drawing.Point(4, 29);
      this.aTabPageSetup.Name = "aTabPageSetup";
      this.aTabPageSetup.Size = new System.Drawing.Size(1166, 563);
      this.aTabPageSetup.TabIndex = 2;
      this.aTabPageSetup.Text = "其他設定";
      this.aTabPageSetup.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.aSendBCCEmail);
      this.groupBox2.Controls.Add(this.aSendCCEmail);
      this.groupBox2.Controls.Add(this.label9);
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Location = new System.Drawing.Point(441, 20);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(425, 330);
      this.groupBox2.TabIndex = 1;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "發送電郵";
      // 
      // aSendBCCEmail
      // 
      this.aSendBCCEmail.Location = new System.Drawing.Point(33, 179);
      this.aSendBCCEmail.Name = "aSendBCCEmail";
      this.aSendBCCEmail.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aSendBCCEmail.Properties.Appearance.Options.UseFont = true;
      this.aSendBCCEmail.Size = new System.Drawing.Size(367, 96);
      this.aSendBCCEmail.TabIndex = 1;
      // 
      // aSendCCEmail
      // 
      this.aSendCCEmail.Location = new System.Drawing.Point(33, 64);
      this.aSendCCEmail.Name = "aSendCCEmail";
      this.aSendCCEmail.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aSendCCEmail.Properties.Appearance.Options.UseFont = true;
      this.aSendCCEmail.Size = new System.Drawing.Size(367, 86);
      this.aSendCCEmail.TabIndex = 0;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(29, 156);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(81, 20);
      this.label9.TabIndex = 36;
      this.label9.Text = "BCC 電郵:";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(29, 41);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(71, 20);
      this.label5.TabIndex = 34;
      this.label5.Text = "CC 電郵:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.aSendTesting);
      this.groupBox1.Controls.Add(this.aSMTPServer);
      this.groupBox1.Controls.Add(this.aSMTPSSL);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.aSMTPPort);
      this.groupBox1.Controls.Add(this.aSMTPPassword);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.aSMTPLogin);
      this.groupBox1.Location = new System.Drawing.Point(10, 20);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(425, 330);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "SMTP 設定:";
      // 
      // aSendTesting
      // 
      this.aSendTesting.Location = new System.Drawing.Point(254, 270);
      this.aSendTesting.Name = "aSendTesting";
      this.aSendTesting.Size = new System.Drawing.Size(133, 36);
      this.aSendTesting.TabIndex = 40;
      this.aSendTesting.Text = "發送測試電郵";
      this.aSendTesting.UseVisualStyleBackColor = true;
      this.aSendTesting.Click += new System.EventHandler(this.aSendTesting_Click);
      // 
      // aSMTPServer
      // 
      this.aSMTPServer.Location = new System.Drawing.Point(131, 41);
      this.aSMTPServer.Name = "aSMTPServer";
      this.aSMTPServer.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aSMTPServer.Properties.Appearance.Options.UseFont = true;
      this.aSMTPServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
      this.aSMTPServer.Size = new System.Drawing.Size(257, 26);
      this.aSMTPServer.TabIndex = 1;
      // 
      // aSMTPSSL
      // 
      this.aSMTPSSL.AutoSize = true;
      this.aSMTPSSL.Checked = true;
      this.aSMTPSSL.CheckState = System.Windows.Forms.CheckState.Checked;
      this.aSMTPSSL.Location = new System.Drawing.Point(36, 230);
      this.aSMTPSSL.Name = "aSMTPSSL";
      this.aSMTPSSL.Size = new System.Drawing.Size(123, 24);
      this.aSMTPSSL.TabIndex = 5;
      this.aSMTPSSL.Text = "是否 SSL/TSL";
      this.aSMTPSSL.UseVisualStyleBackColor = true;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(32, 44);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(93, 20);
      this.label4.TabIndex = 32;
      this.label4.Text = "電郵伺服器:";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(32, 180);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(45, 20);
      this.label8.TabIndex = 39;
      this.label8.Text = "密碼:";
      // 
      // aSMTPPort
      // 
      this.aSMTPPort.Location = new System.Drawing.Point(131, 86);
      this.aSMTPPort.Name = "aSMTPPort";
      this.aSMTPPort.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aSMTPPort.Properties.Appearance.Options.UseFont = true;
      this.aSMTPPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true)});
      this.aSMTPPort.Properties.Mask.EditMask = "n0";
      this.aSMTPPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.aSMTPPort.Size = new System.Drawing.Size(257, 26);
      this.aSMTPPort.TabIndex = 2;
      // 
      // aSMTPPassword
      // 
      this.aSMTPPassword.Location = new System.Drawing.Point(131, 177);
      this.aSMTPPassword.Name = "aSMTPPassword";
      this.aSMTPPassword.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aSMTPPassword.Properties.Appearance.Options.UseFont = true;
      this.aSMTPPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, null, true)});
      this.aSMTPPassword.Properties.PasswordChar = '*';
      this.aSMTPPassword.Properties.UseSystemPasswordChar = true;
      this.aSMTPPassword.Size = new System.Drawing.Size(257, 26);
      this.aSMTPPassword.TabIndex = 4;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(32, 89);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(61, 20);
      this.label6.TabIndex = 35;
      this.label6.Text = "連接埠:";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(32, 133);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(45, 20);
      this.label7.TabIndex = 37;
      this.label7.Text = "登入:";
      // 
      // aSMTPLogin
      // 
      this.aSMTPLogin.Location = new System.Drawing.Point(131, 130);
      this.aSMTPLogin.Name = "aSMTPLogin";
      this.aSMTPLogin.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aSMTPLogin.Properties.Appearance.Options.UseFont = true;
      this.aSMTPLogin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", null, null, true)});
      this.aSMTPLogin.Size = new System.Drawing.Size(257, 26);
      this.aSMTPLogin.TabIndex = 3;
      // 
      // aInvoiceExport
      // 
      this.aInvoiceExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.aInvoiceExport.Location = new System.Drawing.Point(1023, 128);
      this.aInvoiceExport.Name = "aInvoiceExport";
      this.aInvoiceExport.Size = new System.Drawing.Size(133, 36);
      this.aInvoiceExport.TabIndex = 13;
      this.aInvoiceExport.Text = "匯出發票";
      this.aInvoiceExport.UseVisualStyleBackColor = true;
      this.aInvoiceExport.Click += new System.EventHandler(this.aInvoiceExport_Click);
      // 
      // aInvoiceOutstandingOnly
      // 
      this.aInvoiceOutstandingOnly.AutoSize = true;
      this.aInvoiceOutstandingOnly.Checked = true;
      this.aInvoiceOutstandingOnly.CheckState = System.Windows.Forms.CheckState.Checked;
      this.aInvoiceOutstandingOnly.Location = new System.Drawing.Point(444, 52);
      this.aInvoiceOutstandingOnly.Name = "aInvoiceOutstandingOnly";
      this.aInvoiceOutstandingOnly.Size = new System.Drawing.Size(140, 24);
      this.aInvoiceOutstandingOnly.TabIndex = 2;
      this.aInvoiceOutstandingOnly.Text = "只限未付款發票";
      this.aInvoiceOutstandingOnly.UseVisualStyleBackColor = true;
      // 
      // aInvoiceStartDate
      // 
      this.aInvoiceStartDate.CustomFormat = "yyyy/MM/dd";
      this.aInvoiceStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.aInvoiceStartDate.Location = new System.Drawing.Point(97, 50);
      this.aInvoiceStartDate.Name = "aInvoiceStartDate";
      this.aInvoiceStartDate.Size = new System.Drawing.Size(146, 28);
      this.aInvoiceStartDate.TabIndex = 0;
      // 
      // aInvoiceEndDate
      // 
      this.aInvoiceEndDate.CustomFormat = "yyyy/MM/dd";
      this.aInvoiceEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.aInvoiceEndDate.Location = new System.Drawing.Point(271, 50);
      this.aInvoiceEndDate.Name = "aInvoiceEndDate";
      this.aInvoiceEndDate.Size = new System.Drawing.Size(146, 28);
      this.aInvoiceEndDate.TabIndex = 1;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(249, 54);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(16, 20);
      this.label10.TabIndex = 30;
      this.label10.Text = "-";
      // 
      // aInvoiceDateCaption
      // 
      this.aInvoiceDateCaption.AutoSize = true;
      this.aInvoiceDateCaption.Location = new System.Drawing.Point(17, 54);
      this.aInvoiceDateCaption.Name = "aInvoiceDateCaption";
      this.aInvoiceDateCaption.Size = new System.Drawing.Size(77, 20);
      this.aInvoiceDateCaption.TabIndex = 29;
      this.aInvoiceDateCaption.Text = "繳款日期:";
      // 
      // aMainPanel
      // 
      this.aMainPanel.Controls.Add(this.aInvoiceSettingCancel);
      this.aMainPanel.Controls.Add(this.aInvoiceSettingShow);
      this.aMainPanel.Controls.Add(this.aInvoiceSettingSave);
      this.aMainPanel.Controls.Add(this.aClose);
      this.aMainPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.aMainPanel.Location = new System.Drawing.Point(5, 800);
      this.aMainPanel.Name = "aMainPanel";
      this.aMainPanel.Size = new System.Drawing.Size(1174, 56);
      this.aMainPanel.TabIndex = 1;
      // 
      // aInvoiceSettingCancel
      // 
      this.aInvoiceSettingCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceSettingCancel.BackgroundImage")));
      this.aInvoiceSettingCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.aInvoiceSettingCancel.Caption = "取消";
      this.aInvoiceSettingCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.aInvoiceSettingCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.aInvoiceSettingCancel.ImageIndex = 1;
      this.aInvoiceSettingCancel.Key = null;
      this.aInvoiceSettingCancel.Location = new System.Drawing.Point(165, 8);
      this.aInvoiceSettingCancel.Name = "aInvoiceSettingCancel";
      this.aInvoiceSettingCancel.ShortcutKey = System.Windows.Forms.Keys.None;
      this.aInvoiceSettingCancel.Size = new System.Drawing.Size(155, 42);
      this.aInvoiceSettingCancel.TabIndex = 2;
      this.aInvoiceSettingCancel.Text = "取消";
      this.aInvoiceSettingCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.aInvoiceSettingCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.aInvoiceSettingCancel.UseVisualStyleBackColor = false;
      this.aInvoiceSettingCancel.WidthCount = 1;
      this.aInvoiceSettingCancel.Click += new System.EventHandler(this.aInvoiceSettingCancel_Click);
      // 
      // aInvoiceSettingShow
      // 
      this.aInvoiceSettingShow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceSettingShow.BackgroundImage")));
      this.aInvoiceSettingShow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.aInvoiceSettingShow.Caption = "顯示設定";
      this.aInvoiceSettingShow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.aInvoiceSettingShow.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.aInvoiceSettingShow.ImageIndex = 1;
      this.aInvoiceSettingShow.Key = null;
      this.aInvoiceSettingShow.Location = new System.Drawing.Point(15, 8);
      this.aInvoiceSettingShow.Name = "aInvoiceSettingShow";
      this.aInvoiceSettingShow.ShortcutKey = System.Windows.Forms.Keys.None;
      this.aInvoiceSettingShow.Size = new System.Drawing.Size(131, 42);
      this.aInvoiceSettingShow.TabIndex = 1;
      this.aInvoiceSettingShow.Text = "顯示設定";
      this.aInvoiceSettingShow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.aInvoiceSettingShow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.aInvoiceSettingShow.UseVisualStyleBackColor = false;
      this.aInvoiceSettingShow.WidthCount = 1;
      this.aInvoiceSettingShow.Click += new System.EventHandler(this.aInvoiceSettingShow_Click);
      // 
      // aInvoiceSettingSave
      // 
      this.aInvoiceSettingSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceSettingSave.BackgroundImage")));
      this.aInvoiceSettingSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.aInvoiceSettingSave.Caption = "儲存所有改動";
      this.aInvoiceSettingSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.aInvoiceSettingSave.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.aInvoiceSettingSave.ImageIndex = 1;
      this.aInvoiceSettingSave.Key = null;
      this.aInvoiceSettingSave.Location = new System.Drawing.Point(4, 8);
      this.aInvoiceSettingSave.Name = "aInvoiceSettingSave";
      this.aInvoiceSettingSave.ShortcutKey = System.Windows.Forms.Keys.None;
      this.aInvoiceSettingSave.Size = new System.Drawing.Size(155, 42);
      this.aInvoiceSettingSave.TabIndex = 0;
      this.aInvoiceSettingSave.Text = "儲存所有改動";
      this.aInvoiceSettingSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.aInvoiceSettingSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.aInvoiceSettingSave.UseVisualStyleBackColor = false;
      this.aInvoiceSettingSave.WidthCount = 1;
      this.aInvoiceSettingSave.Click += new System.EventHandler(this.aInvoiceSettingSave_Click);
      // 
      // aClose
      // 
      this.aClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.aClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aClose.BackgroundImage")));
      this.aClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.aClose.Caption = "關閉";
      this.aClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.aClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.aClose.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.aClose.ImageIndex = 1;
      this.aClose.Key = null;
      this.aClose.Location = new System.Drawing.Point(1044, 8);
      this.aClose.Name = "aClose";
      this.aClose.ShortcutKey = System.Windows.Forms.Keys.None;
      this.aClose.Size = new System.Drawing.Size(112, 42);
      this.aClose.TabIndex = 3;
      this.aClose.Text = "關閉";
      this.aClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.aClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.aClose.UseVisualStyleBackColor = false;
      this.aClose.WidthCount = 1;
      this.aClose.Click += new System.EventHandler(this.aClose_Click);
      // 
      // aMessage
      // 
      this.aMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.aMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aMessage.Location = new System.Drawing.Point(0, 0);
      this.aMessage.Multiline = true;
      this.aMessage.Name = "aMessage";
      this.aMessage.ReadOnly = true;
      this.aMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.aMessage.Size = new System.Drawing.Size(1174, 25);
      this.aMessage.TabIndex = 1;
      this.aMessage.TabStop = false;
      // 
      // aTopPanel
      // 
      this.aTopPanel.Controls.Add(this.aTypeCaption);
      this.aTopPanel.Controls.Add(this.aType);
      this.aTopPanel.Controls.Add(this.aInvoicePrint);
      this.aTopPanel.Controls.Add(this.aExportOptions);
      this.aTopPanel.Controls.Add(this.aUnselectAll);
      this.aTopPanel.Controls.Add(this.aSelectAll);
      this.aTopPanel.Controls.Add(this.label14);
      this.aTopPanel.Controls.Add(this.aCustomerEmail);
      this.aTopPanel.Controls.Add(this.label13);
      this.aTopPanel.Controls.Add(this.label12);
      this.aTopPanel.Controls.Add(this.label11);
      this.aTopPanel.Controls.Add(this.aCustomerTel);
      this.aTopPanel.Controls.Add(this.aCustomerName);
      this.aTopPanel.Controls.Add(this.aCustomerCode);
      this.aTopPanel.Controls.Add(this.aLoadData);
      this.aTopPanel.Controls.Add(this.aSendToTestEmail);
      this.aTopPanel.Controls.Add(this.aTestEmail);
      this.aTopPanel.Controls.Add(this.aInvoiceEmail);
      this.aTopPanel.Controls.Add(this.aInvoiceStartDate);
      this.aTopPanel.Controls.Add(this.aInvoiceDateCaption);
      this.aTopPanel.Controls.Add(this.aInvoiceExport);
      this.aTopPanel.Controls.Add(this.label10);
      this.aTopPanel.Controls.Add(this.aInvoiceEndDate);
      this.aTopPanel.Controls.Add(this.aInvoiceOutstandingOnly);
      this.aTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.aTopPanel.Location = new System.Drawing.Point(5, 5);
      this.aTopPanel.Name = "aTopPanel";
      this.aTopPanel.Size = new System.Drawing.Size(1174, 183);
      this.aTopPanel.TabIndex = 0;
      // 
      // aTypeCaption
      // 
      this.aTypeCaption.AutoSize = true;
      this.aTypeCaption.Location = new System.Drawing.Point(440, 54);
      this.aTypeCaption.Name = "aTypeCaption";
      this.aTypeCaption.Size = new System.Drawing.Size(45, 20);
      this.aTypeCaption.TabIndex = 40;
      this.aTypeCaption.Text = "類別:";
      // 
      // aType
      // 
      this.aType.EditValue = "rent, deposit, card, other";
      this.aType.Location = new System.Drawing.Point(491, 51);
      this.aType.Name = "aType";
      this.aType.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aType.Properties.Appearance.Options.UseFont = true;
      this.aType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aType.Properties.AppearanceDropDown.Options.UseFont = true;
      this.aType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.aType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("rent", "租金", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("deposit", "按金", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("card", "智能咭", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("other", "其他", System.Windows.Forms.CheckState.Checked)});
      this.aType.Size = new System.Drawing.Size(213, 26);
      this.aType.TabIndex = 2;
      // 
      // aInvoicePrint
      // 
      this.aInvoicePrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.aInvoicePrint.Location = new System.Drawing.Point(745, 128);
      this.aInvoicePrint.Name = "aInvoicePrint";
      this.aInvoicePrint.Size = new System.Drawing.Size(133, 36);
      this.aInvoicePrint.TabIndex = 38;
      this.aInvoicePrint.Text = "列印發票";
      this.aInvoicePrint.UseVisualStyleBackColor = true;
      this.aInvoicePrint.Click += new System.EventHandler(this.aInvoicePrint_Click);
      // 
      // aExportOptions
      // 
      this.aExportOptions.EditValue = "item";
      this.aExportOptions.Location = new System.Drawing.Point(21, 7);
      this.aExportOptions.Name = "aExportOptions";
      this.aExportOptions.Properties.AllowFocused = false;
      this.aExportOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.aExportOptions.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aExportOptions.Properties.Appearance.Options.UseBackColor = true;
      this.aExportOptions.Properties.Appearance.Options.UseFont = true;
      this.aExportOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.aExportOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("item", "未付款項目"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("invoice", "發票")});
      this.aExportOptions.Size = new System.Drawing.Size(406, 37);
      this.aExportOptions.TabIndex = 37;
      this.aExportOptions.TabStop = false;
      this.aExportOptions.SelectedIndexChanged += new System.EventHandler(this.aExportOptions_SelectedIndexChanged);
      // 
      // aUnselectAll
      // 
      this.aUnselectAll.Location = new System.Drawing.Point(294, 128);
      this.aUnselectAll.Name = "aUnselectAll";
      this.aUnselectAll.Size = new System.Drawing.Size(133, 36);
      this.aUnselectAll.TabIndex = 11;
      this.aUnselectAll.Text = "取消所有";
      this.aUnselectAll.UseVisualStyleBackColor = true;
      this.aUnselectAll.Click += new System.EventHandler(this.aUnselectAll_Click);
      // 
      // aSelectAll
      // 
      this.aSelectAll.Location = new System.Drawing.Point(155, 128);
      this.aSelectAll.Name = "aSelectAll";
      this.aSelectAll.Size = new System.Drawing.Size(133, 36);
      this.aSelectAll.TabIndex = 10;
      this.aSelectAll.Text = "選擇所有";
      this.aSelectAll.UseVisualStyleBackColor = true;
      this.aSelectAll.Click += new System.EventHandler(this.aSelectAll_Click);
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(722, 94);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(77, 20);
      this.label14.TabIndex = 35;
      this.label14.Text = "客戶電郵:";
      // 
      // aCustomerEmail
      // 
      this.aCustomerEmail.Location = new System.Drawing.Point(805, 91);
      this.aCustomerEmail.Name = "aCustomerEmail";
      this.aCustomerEmail.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aCustomerEmail.Properties.Appearance.Options.UseFont = true;
      this.aCustomerEmail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, "", null, null, true)});
      this.aCustomerEmail.Size = new System.Drawing.Size(146, 26);
      this.aCustomerEmail.TabIndex = 8;
      this.aCustomerEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(487, 94);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(77, 20);
      this.label13.TabIndex = 33;
      this.label13.Text = "客戶電話:";
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(252, 94);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(77, 20);
      this.label12.TabIndex = 33;
      this.label12.Text = "客戶名稱:";
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(17, 94);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(77, 20);
      this.label11.TabIndex = 33;
      this.label11.Text = "客戶編號:";
      // 
      // aCustomerTel
      // 
      this.aCustomerTel.Location = new System.Drawing.Point(570, 91);
      this.aCustomerTel.Name = "aCustomerTel";
      this.aCustomerTel.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aCustomerTel.Properties.Appearance.Options.UseFont = true;
      this.aCustomerTel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, "", null, null, true)});
      this.aCustomerTel.Size = new System.Drawing.Size(146, 26);
      this.aCustomerTel.TabIndex = 7;
      this.aCustomerTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
      // 
      // aCustomerName
      // 
      this.aCustomerName.Location = new System.Drawing.Point(335, 91);
      this.aCustomerName.Name = "aCustomerName";
      this.aCustomerName.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aCustomerName.Properties.Appearance.Options.UseFont = true;
      this.aCustomerName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, "", null, null, true)});
      this.aCustomerName.Size = new System.Drawing.Size(146, 26);
      this.aCustomerName.TabIndex = 6;
      this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
      // 
      // aCustomerCode
      // 
      this.aCustomerCode.Location = new System.Drawing.Point(100, 91);
      this.aCustomerCode.Name = "aCustomerCode";
      this.aCustomerCode.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aCustomerCode.Properties.Appearance.Options.UseFont = true;
      this.aCustomerCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, "", null, null, true)});
      this.aCustomerCode.Size = new System.Drawing.Size(146, 26);
      this.aCustomerCode.TabIndex = 5;
      this.aCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
      // 
      // aLoadData
      // 
      this.aLoadData.Location = new System.Drawing.Point(16, 128);
      this.aLoadData.Name = "aLoadData";
      this.aLoadData.Size = new System.Drawing.Size(133, 36);
      this.aLoadData.TabIndex = 9;
      this.aLoadData.Text = "載入發票";
      this.aLoadData.UseVisualStyleBackColor = true;
      this.aLoadData.Click += new System.EventHandler(this.aLoadData_Click);
      // 
      // aSendToTestEmail
      // 
      this.aSendToTestEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.aSendToTestEmail.AutoSize = true;
      this.aSendToTestEmail.Location = new System.Drawing.Point(749, 14);
      this.aSendToTestEmail.Name = "aSendToTestEmail";
      this.aSendToTestEmail.Size = new System.Drawing.Size(144, 24);
      this.aSendToTestEmail.TabIndex = 3;
      this.aSendToTestEmail.Text = "發送至測試電郵:";
      this.aSendToTestEmail.UseVisualStyleBackColor = true;
      this.aSendToTestEmail.CheckedChanged += new System.EventHandler(this.aSendToTestEmail_CheckedChanged);
      // 
      // aTestEmail
      // 
      this.aTestEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.aTestEmail.Enabled = false;
      this.aTestEmail.Location = new System.Drawing.Point(899, 12);
      this.aTestEmail.Name = "aTestEmail";
      this.aTestEmail.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aTestEmail.Properties.Appearance.Options.UseFont = true;
      this.aTestEmail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 30, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject10, "", null, null, true)});
      this.aTestEmail.Size = new System.Drawing.Size(257, 26);
      this.aTestEmail.TabIndex = 4;
      // 
      // aInvoiceEmail
      // 
      this.aInvoiceEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.aInvoiceEmail.Location = new System.Drawing.Point(884, 128);
      this.aInvoiceEmail.Name = "aInvoiceEmail";
      this.aInvoiceEmail.Size = new System.Drawing.Size(133, 36);
      this.aInvoiceEmail.TabIndex = 12;
      this.aInvoiceEmail.Text = "發送電郵";
      this.aInvoiceEmail.UseVisualStyleBackColor = true;
      this.aInvoiceEmail.Click += new System.EventHandler(this.aInvoiceEmail_Click);
      // 
      // aMainSplit
      // 
      this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aMainSplit.Location = new System.Drawing.Point(5, 784);
      this.aMainSplit.Name = "aMainSplit";
      this.aMainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // aMainSplit.Panel1
      // 
      this.aMainSplit.Panel1.Controls.Add(this.aMainGrid);
      // 
      // aMainSplit.Panel2
      // 
      this.aMainSplit.Panel2.Controls.Add(this.aMessage);
      this.aMainSplit.Size = new System.Drawing.Size(1174, 16);
      this.aMainSplit.SplitterDistance = 25;
      this.aMainSplit.TabIndex = 2;
      // 
      // aMainGrid
      // 
      this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aMainGrid.Location = new System.Drawing.Point(0, 0);
      this.aMainGrid.MainView = this.aMainGridView;
      this.aMainGrid.Name = "aMainGrid";
      this.aMainGrid.Size = new System.Drawing.Size(1174, 25);
      this.aMainGrid.TabIndex = 0;
      this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
      // 
      // aMainGridView
      // 
      this.aMainGridView.GridControl = this.aMainGrid;
      this.aMainGridView.Name = "aMainGridView";
      this.aMainGridView.OptionsView.ShowGroupPanel = false;
      this.aMainGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.aMainGridView_RowCellClick);
      // 
      // ExportReportForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(1184, 861);
      this.Controls.Add(this.aMainSplit);
      this.Controls.Add(this.aMainTabSetting);
      this.Controls.Add(this.aMainPanel);
      this.Controls.Add(this.aTopPanel);
      this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.MinimizeBox = false;
      this.Name = "ExportReportForm";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "匯出及電郵";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportReportForm_FormClosing);
      this.aMainTabSetting.ResumeLayout(false);
      this.aTabPageInvoiceEmail.ResumeLayout(false);
      this.aTabPageInvoiceEmail.PerformLayout();
      this.aTabPageInvoiceExport.ResumeLayout(false);
      this.aTabPageInvoiceExport.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aExportPath.Properties)).EndInit();
      this.aTabPageSetup.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aSendBCCEmail.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSendCCEmail.Properties)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPServer.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPPort.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aSMTPLogin.Properties)).EndInit();
      this.aMainPanel.ResumeLayout(false);
      this.aTopPanel.ResumeLayout(false);
      this.aTopPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aExportOptions.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerEmail.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerTel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aCustomerCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aTestEmail.Properties)).EndInit();
      this.aMainSplit.Panel1.ResumeLayout(false);
      this.aMainSplit.Panel2.ResumeLayout(false);
      this.aMainSplit.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
      this.aMainSplit.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
