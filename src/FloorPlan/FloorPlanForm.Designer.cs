namespace rental.FloorPlan
{
  partial class FloorPlanForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloorPlanForm));
      this.aAddBox = new System.Windows.Forms.Button();
      this.aDockManager = new FloorPlanForm.MyDockManager(this.components);
      this.hideContainerRight = new DevExpress.XtraBars.Docking.AutoHideContainer();
      this.aMonthDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
      this.aMessage = new System.Windows.Forms.Label();
      this.aCalendar = new rental.General.EventCalendar();
      this.aMonthPanel = new System.Windows.Forms.Panel();
      this.aMonthCaption = new System.Windows.Forms.Label();
      this.aNextMonth = new System.Windows.Forms.Button();
      this.aPreviewMonth = new System.Windows.Forms.Button();
      this.aSelectedCaption = new System.Windows.Forms.Label();
      this.hideContainerLeft = new DevExpress.XtraBars.Docking.AutoHideContainer();
      this.aLegendDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.controlContainer3 = new DevExpress.XtraBars.Docking.ControlContainer();
      this.aFloorPlanStatusGroup = new System.Windows.Forms.GroupBox();
      this.aRentStatusGroup = new System.Windows.Forms.GroupBox();
      this.aRentStatus = new System.Windows.Forms.Label();
      this.aRentPaidStatus = new System.Windows.Forms.Label();
      this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
      this.aToolDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.aAreaWidth = new memdb.controls.numberinput();
      this.aAreaCount = new memdb.controls.numberinput();
      this.aAreaHeight = new memdb.controls.numberinput();
      this.aImportExcel = new System.Windows.Forms.Button();
      this.aAlignDown = new System.Windows.Forms.Button();
      this.aAlignTop = new System.Windows.Forms.Button();
      this.aMoveDown = new System.Windows.Forms.Button();
      this.aAlignRight = new System.Windows.Forms.Button();
      this.aMoveUp = new System.Windows.Forms.Button();
      this.aAlignLeft = new System.Windows.Forms.Button();
      this.aMoveRight = new System.Windows.Forms.Button();
      this.aMoveLeft = new System.Windows.Forms.Button();
      this.aClose = new System.Windows.Forms.Button();
      this.aImport = new System.Windows.Forms.Button();
      this.aExport = new System.Windows.Forms.Button();
      this.aCopy = new System.Windows.Forms.Button();
      this.aSizeDelete = new System.Windows.Forms.Button();
      this.aSizeAdd = new System.Windows.Forms.Button();
      this.aSave = new System.Windows.Forms.Button();
      this.aDeleteBox = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
      this.aExtaInfoDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.controlContainer5 = new DevExpress.XtraBars.Docking.ControlContainer();
      this.aArea = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.aPropertyDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
      this.aProperty = new DevExpress.XtraVerticalGrid.PropertyGridControl();
      this.aPropertyDescription = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
      this.aRentDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.controlContainer4 = new DevExpress.XtraBars.Docking.ControlContainer();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.aRentPanel = new System.Windows.Forms.Panel();
      this.aCanvas = new FlatCanvas();
      this.aStatusBar = new System.Windows.Forms.StatusStrip();
      this.aStatusTooltips = new System.Windows.Forms.ToolStripStatusLabel();
      this.aTopPanel = new System.Windows.Forms.Panel();
      this.aFloorPlan = new System.Windows.Forms.ComboBox();
      this.aCaption = new System.Windows.Forms.Label();
      this.aSearch = new System.Windows.Forms.Button();
      this.aDate = new System.Windows.Forms.DateTimePicker();
      this.aDateCaption = new System.Windows.Forms.Label();
      this.aToolTipController = new DevExpress.Utils.ToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.aDockManager)).BeginInit();
      this.hideContainerRight.SuspendLayout();
      this.aMonthDockPanel.SuspendLayout();
      this.controlContainer2.SuspendLayout();
      this.aMonthPanel.SuspendLayout();
      this.hideContainerLeft.SuspendLayout();
      this.aLegendDockPanel.SuspendLayout();
      this.controlContainer3.SuspendLayout();
      this.aRentStatusGroup.SuspendLayout();
      this.panelContainer1.SuspendLayout();
      this.aToolDockPanel.SuspendLayout();
      this.dockPanel1_Container.SuspendLayout();
      this.panelContainer2.SuspendLayout();
      this.aExtaInfoDockPanel.SuspendLayout();
      this.controlContainer5.SuspendLayout();
      this.aPropertyDockPanel.SuspendLayout();
      this.controlContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.aProperty)).BeginInit();
      this.aRentDockPanel.SuspendLayout();
      this.controlContainer4.SuspendLayout();
      this.aStatusBar.SuspendLayout();
      this.aTopPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // aAddBox
      // 
      this.aAddBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aAddBox.Location = new System.Drawing.Point(3, 13);
      this.aAddBox.Name = "aAddBox";
      this.aAddBox.Size = new System.Drawing.Size(135, 33);
      this.aAddBox.TabIndex = 0;
      this.aAddBox.Text = "新增區域";
      this.aAddBox.UseVisualStyleBackColor = true;
      this.aAddBox.Click += new System.EventHandler(this.aAddBox_Click);
      // 
      // aDockManager
      // 
      this.aDockManager.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerRight,
            this.hideContainerLeft});
      this.aDockManager.DockingOptions.ShowCloseButton = false;
      this.aDockManager.Form = this;
      this.aDockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1});
      this.aDockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
      // 
      // hideContainerRight
      // 
      this.hideContainerRight.BackColor = System.Drawing.SystemColors.Control;
      this.hideContainerRight.Controls.Add(this.aMonthDockPanel);
      this.hideContainerRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.hideContainerRight.Location = new System.Drawing.Point(910, 0);
      this.hideContainerRight.Name = "hideContainerRight";
      this.hideContainerRight.Size = new System.Drawing.Size(20, 643);
      // 
      // aMonthDockPanel
      // 
      this.aMonthDockPanel.Controls.Add(this.controlContainer2);
      this.aMonthDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
      this.aMonthDockPanel.FloatSize = new System.Drawing.Size(281, 241);
      this.aMonthDockPanel.ID = new System.Guid("f4fc6f5b-2d80-49f6-8b40-5cb9c747e6c6");
      this.aMonthDockPanel.Location = new System.Drawing.Point(0, 0);
      this.aMonthDockPanel.Name = "aMonthDockPanel";
      this.aMonthDockPanel.OriginalSize = new System.Drawing.Size(263, 139);
      this.aMonthDockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
      this.aMonthDockPanel.SavedIndex = 1;
      this.aMonthDockPanel.Size = new System.Drawing.Size(263, 643);
      this.aMonthDockPanel.Text = "租用狀況";
      this.aMonthDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
      // 
      // controlContainer2
      // 
      this.controlContainer2.Controls.Add(this.aMessage);
      this.controlContainer2.Controls.Add(this.aCalendar);
      this.controlContainer2.Controls.Add(this.aMonthPanel);
      this.controlContainer2.Controls.Add(this.aSelectedCaption);
      this.controlContainer2.Location = new System.Drawing.Point(4, 23);
      this.controlContainer2.Name = "controlContainer2";
      this.controlContainer2.Size = new System.Drawing.Size(255, 616);
      this.controlContainer2.TabIndex = 0;
      // 
      // aMessage
      // 
      this.aMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aMessage.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aMessage.Location = new System.Drawing.Point(0, 290);
      this.aMessage.Name = "aMessage";
      this.aMessage.Padding = new System.Windows.Forms.Padding(5);
      this.aMessage.Size = new System.Drawing.Size(255, 326);
      this.aMessage.TabIndex = 47;
      this.aMessage.Text = "label7";
      // 
      // aCalendar
      // 
      this.aCalendar.BackColor = System.Drawing.Color.White;
      this.aCalendar.Date = new System.DateTime(2017, 3, 7, 0, 0, 0, 0);
      this.aCalendar.DayBoxSize = 20;
      this.aCalendar.Dock = System.Windows.Forms.DockStyle.Top;
      this.aCalendar.Font = new System.Drawing.Font("Microsoft JhengHei UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aCalendar.Location = new System.Drawing.Point(0, 50);
      this.aCalendar.Margin = new System.Windows.Forms.Padding(4);
      this.aCalendar.Name = "aCalendar";
      this.aCalendar.ShowIsDone = false;
      this.aCalendar.Size = new System.Drawing.Size(255, 240);
      this.aCalendar.TabIndex = 0;
      this.aCalendar.Today = new System.DateTime(2017, 3, 7, 0, 0, 0, 0);
      this.aCalendar.WeeknameList = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("aCalendar.WeeknameList")));
      this.aCalendar.OnBeforeCellDraw += new System.EventHandler<rental.General.EventCalendar.DrawInfoArgs>(this.aCalendar_OnBeforeCellDraw);
      this.aCalendar.OnAfterCellDraw += new System.EventHandler<rental.General.EventCalendar.DrawInfoArgs>(this.aCalendar_OnAfterCellDraw);
      // 
      // aMonthPanel
      // 
      this.aMonthPanel.Controls.Add(this.aMonthCaption);
      this.aMonthPanel.Controls.Add(this.aNextMonth);
      this.aMonthPanel.Controls.Add(this.aPreviewMonth);
      this.aMonthPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.aMonthPanel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aMonthPanel.Location = new System.Drawing.Point(0, 24);
      this.aMonthPanel.Name = "aMonthPanel";
      this.aMonthPanel.Size = new System.Drawing.Size(255, 26);
      this.aMonthPanel.TabIndex = 8;
      // 
      // aMonthCaption
      // 
      this.aMonthCaption.Cursor = System.Windows.Forms.Cursors.Hand;
      this.aMonthCaption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aMonthCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aMonthCaption.Location = new System.Drawing.Point(36, 0);
      this.aMonthCaption.Name = "aMonthCaption";
      this.aMonthCaption.Size = new System.Drawing.Size(183, 26);
      this.aMonthCaption.TabIndex = 2;
      this.aMonthCaption.Text = "-";
      this.aMonthCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.aMonthCaption.Click += new System.EventHandler(this.aMonthCaption_Click);
      // 
      // aNextMonth
      // 
      this.aNextMonth.Cursor = System.Windows.Forms.Cursors.Hand;
      this.aNextMonth.Dock = System.Windows.Forms.DockStyle.Right;
      this.aNextMonth.Location = new System.Drawing.Point(219, 0);
      this.aNextMonth.Name = "aNextMonth";
      this.aNextMonth.Size = new System.Drawing.Size(36, 26);
      this.aNextMonth.TabIndex = 1;
      this.aNextMonth.TabStop = false;
      this.aNextMonth.Text = ">";
      this.aNextMonth.UseVisualStyleBackColor = true;
      this.aNextMonth.Click += new System.EventHandler(this.aNextMonth_Click);
      // 
      // aPreviewMonth
      // 
      this.aPreviewMonth.Cursor = System.Windows.Forms.Cursors.Hand;
      this.aPreviewMonth.Dock = System.Windows.Forms.DockStyle.Left;
      this.aPreviewMonth.Location = new System.Drawing.Point(0, 0);
      this.aPreviewMonth.Name = "aPreviewMonth";
      this.aPreviewMonth.Size = new System.Drawing.Size(36, 26);
      this.aPreviewMonth.TabIndex = 0;
      this.aPreviewMonth.TabStop = false;
      this.aPreviewMonth.Text = "<";
      this.aPreviewMonth.UseVisualStyleBackColor = true;
      this.aPreviewMonth.Click += new System.EventHandler(this.aPreviewMonth_Click);
      // 
      // aSelectedCaption
      // 
      this.aSelectedCaption.Dock = System.Windows.Forms.DockStyle.Top;
      this.aSelectedCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aSelectedCaption.Location = new System.Drawing.Point(0, 0);
      this.aSelectedCaption.Name = "aSelectedCaption";
      this.aSelectedCaption.Size = new System.Drawing.Size(255, 24);
      this.aSelectedCaption.TabIndex = 46;
      this.aSelectedCaption.Text = "-";
      this.aSelectedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // hideContainerLeft
      // 
      this.hideContainerLeft.BackColor = System.Drawing.SystemColors.Control;
      this.hideContainerLeft.Controls.Add(this.aLegendDockPanel);
      this.hideContainerLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.hideContainerLeft.Location = new System.Drawing.Point(0, 0);
      this.hideContainerLeft.Name = "hideContainerLeft";
      this.hideContainerLeft.Size = new System.Drawing.Size(20, 643);
      // 
      // aLegendDockPanel
      // 
      this.aLegendDockPanel.Controls.Add(this.controlContainer3);
      this.aLegendDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
      this.aLegendDockPanel.FloatVertical = true;
      this.aLegendDockPanel.ID = new System.Guid("2108294e-5152-4bff-bada-1c908bf7b262");
      this.aLegendDockPanel.Location = new System.Drawing.Point(0, 0);
      this.aLegendDockPanel.Name = "aLegendDockPanel";
      this.aLegendDockPanel.OriginalSize = new System.Drawing.Size(234, 362);
      this.aLegendDockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
      this.aLegendDockPanel.SavedIndex = 0;
      this.aLegendDockPanel.Size = new System.Drawing.Size(234, 643);
      this.aLegendDockPanel.Text = "圖表圖例";
      this.aLegendDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
      this.aLegendDockPanel.DockChanged += new System.EventHandler(this.aLegendDockPanel_DockChanged);
      this.aLegendDockPanel.SizeChanged += new System.EventHandler(this.aLegendDockPanel_SizeChanged);
      // 
      // controlContainer3
      // 
      this.controlContainer3.Controls.Add(this.aFloorPlanStatusGroup);
      this.controlContainer3.Controls.Add(this.aRentStatusGroup);
      this.controlContainer3.Location = new System.Drawing.Point(4, 23);
      this.controlContainer3.Name = "controlContainer3";
      this.controlContainer3.Size = new System.Drawing.Size(226, 616);
      this.controlContainer3.TabIndex = 0;
      // 
      // aFloorPlanStatusGroup
      // 
      this.aFloorPlanStatusGroup.Dock = System.Windows.Forms.DockStyle.Top;
      this.aFloorPlanStatusGroup.Location = new System.Drawing.Point(0, 136);
      this.aFloorPlanStatusGroup.Name = "aFloorPlanStatusGroup";
      this.aFloorPlanStatusGroup.Size = new System.Drawing.Size(226, 119);
      this.aFloorPlanStatusGroup.TabIndex = 50;
      this.aFloorPlanStatusGroup.TabStop = false;
      this.aFloorPlanStatusGroup.Text = "平面圖圖例";
      // 
      // aRentStatusGroup
      // 
      this.aRentStatusGroup.Controls.Add(this.aRentStatus);
      this.aRentStatusGroup.Controls.Add(this.aRentPaidStatus);
      this.aRentStatusGroup.Dock = System.Windows.Forms.DockStyle.Top;
      this.aRentStatusGroup.Location = new System.Drawing.Point(0, 0);
      this.aRentStatusGroup.Name = "aRentStatusGroup";
      this.aRentStatusGroup.Size = new System.Drawing.Size(226, 136);
      this.aRentStatusGroup.TabIndex = 49;
      this.aRentStatusGroup.TabStop = false;
      this.aRentStatusGroup.Text = "租用狀況圖例";
      // 
      // aRentStatus
      // 
      this.aRentStatus.AutoSize = true;
      this.aRentStatus.Location = new System.Drawing.Point(20, 35);
      this.aRentStatus.Name = "aRentStatus";
      this.aRentStatus.Size = new System.Drawing.Size(64, 24);
      this.aRentStatus.TabIndex = 47;
      this.aRentStatus.Text = "label1";
      // 
      // aRentPaidStatus
      // 
      this.aRentPaidStatus.AutoSize = true;
      this.aRentPaidStatus.Location = new System.Drawing.Point(20, 69);
      this.aRentPaidStatus.Name = "aRentPaidStatus";
      this.aRentPaidStatus.Size = new System.Drawing.Size(64, 24);
      this.aRentPaidStatus.TabIndex = 48;
      this.aRentPaidStatus.Text = "label1";
      // 
      // panelContainer1
      // 
      this.panelContainer1.Controls.Add(this.aToolDockPanel);
      this.panelContainer1.Controls.Add(this.panelContainer2);
      this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
      this.panelContainer1.ID = new System.Guid("5328c920-acba-4c95-b135-e15ddbdf4353");
      this.panelContainer1.Location = new System.Drawing.Point(594, 0);
      this.panelContainer1.Name = "panelContainer1";
      this.panelContainer1.OriginalSize = new System.Drawing.Size(316, 200);
      this.panelContainer1.Size = new System.Drawing.Size(316, 643);
      this.panelContainer1.Text = "panelContainer1";
      // 
      // aToolDockPanel
      // 
      this.aToolDockPanel.Controls.Add(this.dockPanel1_Container);
      this.aToolDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
      this.aToolDockPanel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aToolDockPanel.ID = new System.Guid("68af4e48-5e03-4185-94ae-4b7ae732081d");
      this.aToolDockPanel.Location = new System.Drawing.Point(0, 0);
      this.aToolDockPanel.Name = "aToolDockPanel";
      this.aToolDockPanel.OriginalSize = new System.Drawing.Size(316, 432);
      this.aToolDockPanel.Size = new System.Drawing.Size(316, 432);
      this.aToolDockPanel.Text = "設計工具";
      // 
      // dockPanel1_Container
      // 
      this.dockPanel1_Container.Controls.Add(this.label5);
      this.dockPanel1_Container.Controls.Add(this.label4);
      this.dockPanel1_Container.Controls.Add(this.aAreaWidth);
      this.dockPanel1_Container.Controls.Add(this.aAreaCount);
      this.dockPanel1_Container.Controls.Add(this.aAreaHeight);
      this.dockPanel1_Container.Controls.Add(this.aImportExcel);
      this.dockPanel1_Container.Controls.Add(this.aAlignDown);
      this.dockPanel1_Container.Controls.Add(this.aAlignTop);
      this.dockPanel1_Container.Controls.Add(this.aMoveDown);
      this.dockPanel1_Container.Controls.Add(this.aAlignRight);
      this.dockPanel1_Container.Controls.Add(this.aMoveUp);
      this.dockPanel1_Container.Controls.Add(this.aAlignLeft);
      this.dockPanel1_Container.Controls.Add(this.aMoveRight);
      this.dockPanel1_Container.Controls.Add(this.aMoveLeft);
      this.dockPanel1_Container.Controls.Add(this.aClose);
      this.dockPanel1_Container.Controls.Add(this.aImport);
      this.dockPanel1_Container.Controls.Add(this.aExport);
      this.dockPanel1_Container.Controls.Add(this.aCopy);
      this.dockPanel1_Container.Controls.Add(this.aSizeDelete);
      this.dockPanel1_Container.Controls.Add(this.aSizeAdd);
      this.dockPanel1_Container.Controls.Add(this.aSave);
      this.dockPanel1_Container.Controls.Add(this.aDeleteBox);
      this.dockPanel1_Container.Controls.Add(this.aAddBox);
      this.dockPanel1_Container.Controls.Add(this.label6);
      this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
      this.dockPanel1_Container.Name = "dockPanel1_Container";
      this.dockPanel1_Container.Size = new System.Drawing.Size(308, 405);
      this.dockPanel1_Container.TabIndex = 0;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(91, 179);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(33, 26);
      this.label5.TabIndex = 7;
      this.label5.Text = "高";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(3, 179);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(33, 26);
      this.label4.TabIndex = 7;
      this.label4.Text = "寬";
      // 
      // aAreaWidth
      // 
      this.aAreaWidth.AllowDecimal = true;
      this.aAreaWidth.AllowEmpty = false;
      this.aAreaWidth.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.aAreaWidth.Location = new System.Drawing.Point(39, 175);
      this.aAreaWidth.Name = "aAreaWidth";
      this.aAreaWidth.Size = new System.Drawing.Size(49, 34);
      this.aAreaWidth.TabIndex = 14;
      this.aAreaWidth.Text = "50";
      this.aAreaWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // aAreaCount
      // 
      this.aAreaCount.AllowDecimal = false;
      this.aAreaCount.AllowEmpty = false;
      this.aAreaCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.aAreaCount.Location = new System.Drawing.Point(236, 176);
      this.aAreaCount.Name = "aAreaCount";
      this.aAreaCount.Size = new System.Drawing.Size(49, 34);
      this.aAreaCount.TabIndex = 14;
      this.aAreaCount.Text = "10";
      this.aAreaCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // aAreaHeight
      // 
      this.aAreaHeight.AllowDecimal = false;
      this.aAreaHeight.AllowEmpty = false;
      this.aAreaHeight.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.aAreaHeight.Location = new System.Drawing.Point(127, 175);
      this.aAreaHeight.Name = "aAreaHeight";
      this.aAreaHeight.Size = new System.Drawing.Size(49, 34);
      this.aAreaHeight.TabIndex = 14;
      this.aAreaHeight.Text = "50";
      this.aAreaHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // aImportExcel
      // 
      this.aImportExcel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aImportExcel.Location = new System.Drawing.Point(3, 130);
      this.aImportExcel.Name = "aImportExcel";
      this.aImportExcel.Size = new System.Drawing.Size(135, 33);
      this.aImportExcel.TabIndex = 6;
      this.aImportExcel.Text = "匯入 Excel";
      this.aImportExcel.UseVisualStyleBackColor = true;
      this.aImportExcel.Click += new System.EventHandler(this.aImportExcel_Click);
      // 
      // aAlignDown
      // 
      this.aAlignDown.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aAlignDown.Image = ((System.Drawing.Image)(resources.GetObject("aAlignDown.Image")));
      this.aAlignDown.Location = new System.Drawing.Point(168, 346);
      this.aAlignDown.Name = "aAlignDown";
      this.aAlignDown.Size = new System.Drawing.Size(49, 45);
      this.aAlignDown.TabIndex = 17;
      this.aAlignDown.TabStop = false;
      this.aAlignDown.UseVisualStyleBackColor = true;
      this.aAlignDown.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aAlignTop
      // 
      this.aAlignTop.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aAlignTop.Image = ((System.Drawing.Image)(resources.GetObject("aAlignTop.Image")));
      this.aAlignTop.Location = new System.Drawing.Point(113, 346);
      this.aAlignTop.Name = "aAlignTop";
      this.aAlignTop.Size = new System.Drawing.Size(49, 45);
      this.aAlignTop.TabIndex = 16;
      this.aAlignTop.TabStop = false;
      this.aAlignTop.UseVisualStyleBackColor = true;
      this.aAlignTop.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aMoveDown
      // 
      this.aMoveDown.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("aMoveDown.Image")));
      this.aMoveDown.Location = new System.Drawing.Point(168, 295);
      this.aMoveDown.Name = "aMoveDown";
      this.aMoveDown.Size = new System.Drawing.Size(49, 45);
      this.aMoveDown.TabIndex = 13;
      this.aMoveDown.TabStop = false;
      this.aMoveDown.UseVisualStyleBackColor = true;
      this.aMoveDown.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aAlignRight
      // 
      this.aAlignRight.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("aAlignRight.Image")));
      this.aAlignRight.Location = new System.Drawing.Point(58, 346);
      this.aAlignRight.Name = "aAlignRight";
      this.aAlignRight.Size = new System.Drawing.Size(49, 45);
      this.aAlignRight.TabIndex = 15;
      this.aAlignRight.TabStop = false;
      this.aAlignRight.UseVisualStyleBackColor = true;
      this.aAlignRight.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aMoveUp
      // 
      this.aMoveUp.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("aMoveUp.Image")));
      this.aMoveUp.Location = new System.Drawing.Point(113, 295);
      this.aMoveUp.Name = "aMoveUp";
      this.aMoveUp.Size = new System.Drawing.Size(49, 45);
      this.aMoveUp.TabIndex = 12;
      this.aMoveUp.TabStop = false;
      this.aMoveUp.UseVisualStyleBackColor = true;
      this.aMoveUp.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aAlignLeft
      // 
      this.aAlignLeft.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("aAlignLeft.Image")));
      this.aAlignLeft.Location = new System.Drawing.Point(3, 346);
      this.aAlignLeft.Name = "aAlignLeft";
      this.aAlignLeft.Size = new System.Drawing.Size(49, 45);
      this.aAlignLeft.TabIndex = 14;
      this.aAlignLeft.TabStop = false;
      this.aAlignLeft.UseVisualStyleBackColor = true;
      this.aAlignLeft.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aMoveRight
      // 
      this.aMoveRight.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aMoveRight.Image = ((System.Drawing.Image)(resources.GetObject("aMoveRight.Image")));
      this.aMoveRight.Location = new System.Drawing.Point(58, 295);
      this.aMoveRight.Name = "aMoveRight";
      this.aMoveRight.Size = new System.Drawing.Size(49, 45);
      this.aMoveRight.TabIndex = 11;
      this.aMoveRight.TabStop = false;
      this.aMoveRight.UseVisualStyleBackColor = true;
      this.aMoveRight.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aMoveLeft
      // 
      this.aMoveLeft.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aMoveLeft.Image = ((System.Drawing.Image)(resources.GetObject("aMoveLeft.Image")));
      this.aMoveLeft.Location = new System.Drawing.Point(3, 295);
      this.aMoveLeft.Name = "aMoveLeft";
      this.aMoveLeft.Size = new System.Drawing.Size(49, 45);
      this.aMoveLeft.TabIndex = 10;
      this.aMoveLeft.TabStop = false;
      this.aMoveLeft.UseVisualStyleBackColor = true;
      this.aMoveLeft.Click += new System.EventHandler(this.OnCellButtonClicked);
      // 
      // aClose
      // 
      this.aClose.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aClose.Location = new System.Drawing.Point(139, 223);
      this.aClose.Name = "aClose";
      this.aClose.Size = new System.Drawing.Size(135, 33);
      this.aClose.TabIndex = 9;
      this.aClose.Text = "取消";
      this.aClose.UseVisualStyleBackColor = true;
      this.aClose.Click += new System.EventHandler(this.aClose_Click);
      // 
      // aImport
      // 
      this.aImport.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aImport.Location = new System.Drawing.Point(139, 130);
      this.aImport.Name = "aImport";
      this.aImport.Size = new System.Drawing.Size(135, 33);
      this.aImport.TabIndex = 7;
      this.aImport.Text = "匯入";
      this.aImport.UseVisualStyleBackColor = true;
      this.aImport.Click += new System.EventHandler(this.aImport_Click);
      // 
      // aExport
      // 
      this.aExport.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aExport.Location = new System.Drawing.Point(139, 91);
      this.aExport.Name = "aExport";
      this.aExport.Size = new System.Drawing.Size(135, 33);
      this.aExport.TabIndex = 5;
      this.aExport.Text = "匯出";
      this.aExport.UseVisualStyleBackColor = true;
      this.aExport.Click += new System.EventHandler(this.aExport_Click);
      // 
      // aCopy
      // 
      this.aCopy.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aCopy.Location = new System.Drawing.Point(3, 91);
      this.aCopy.Name = "aCopy";
      this.aCopy.Size = new System.Drawing.Size(135, 33);
      this.aCopy.TabIndex = 4;
      this.aCopy.Text = "複製";
      this.aCopy.UseVisualStyleBackColor = true;
      this.aCopy.Click += new System.EventHandler(this.aCopy_Click);
      // 
      // aSizeDelete
      // 
      this.aSizeDelete.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aSizeDelete.Location = new System.Drawing.Point(139, 52);
      this.aSizeDelete.Name = "aSizeDelete";
      this.aSizeDelete.Size = new System.Drawing.Size(135, 33);
      this.aSizeDelete.TabIndex = 3;
      this.aSizeDelete.Text = "縮細";
      this.aSizeDelete.UseVisualStyleBackColor = true;
      this.aSizeDelete.Click += new System.EventHandler(this.aSizeDelete_Click);
      // 
      // aSizeAdd
      // 
      this.aSizeAdd.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aSizeAdd.Location = new System.Drawing.Point(3, 52);
      this.aSizeAdd.Name = "aSizeAdd";
      this.aSizeAdd.Size = new System.Drawing.Size(135, 33);
      this.aSizeAdd.TabIndex = 2;
      this.aSizeAdd.Text = "加大";
      this.aSizeAdd.UseVisualStyleBackColor = true;
      this.aSizeAdd.Click += new System.EventHandler(this.aSizeAdd_Click);
      // 
      // aSave
      // 
      this.aSave.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aSave.Location = new System.Drawing.Point(3, 223);
      this.aSave.Name = "aSave";
      this.aSave.Size = new System.Drawing.Size(135, 33);
      this.aSave.TabIndex = 8;
      this.aSave.Text = "儲存及關閉";
      this.aSave.UseVisualStyleBackColor = true;
      this.aSave.Click += new System.EventHandler(this.aSave_Click);
      // 
      // aDeleteBox
      // 
      this.aDeleteBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aDeleteBox.Location = new System.Drawing.Point(139, 13);
      this.aDeleteBox.Name = "aDeleteBox";
      this.aDeleteBox.Size = new System.Drawing.Size(135, 33);
      this.aDeleteBox.TabIndex = 1;
      this.aDeleteBox.Text = "刪除區域";
      this.aDeleteBox.UseVisualStyleBackColor = true;
      this.aDeleteBox.Click += new System.EventHandler(this.aDeleteBox_Click);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(179, 178);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(54, 26);
      this.label6.TabIndex = 7;
      this.label6.Text = "欄數";
      // 
      // panelContainer2
      // 
      this.panelContainer2.ActiveChild = this.aExtaInfoDockPanel;
      this.panelContainer2.Controls.Add(this.aPropertyDockPanel);
      this.panelContainer2.Controls.Add(this.aRentDockPanel);
      this.panelContainer2.Controls.Add(this.aExtaInfoDockPanel);
      this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
      this.panelContainer2.FloatVertical = true;
      this.panelContainer2.ID = new System.Guid("5a79c913-f876-4c11-8b7c-b4a660cb489e");
      this.panelContainer2.Location = new System.Drawing.Point(0, 432);
      this.panelContainer2.Name = "panelContainer2";
      this.panelContainer2.OriginalSize = new System.Drawing.Size(316, 211);
      this.panelContainer2.Size = new System.Drawing.Size(316, 211);
      this.panelContainer2.Tabbed = true;
      this.panelContainer2.Text = "panelContainer2";
      // 
      // aExtaInfoDockPanel
      // 
      this.aExtaInfoDockPanel.Controls.Add(this.controlContainer5);
      this.aExtaInfoDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
      this.aExtaInfoDockPanel.ID = new System.Guid("e37b270a-fee4-4193-a1a5-918e2b619d56");
      this.aExtaInfoDockPanel.Location = new System.Drawing.Point(4, 23);
      this.aExtaInfoDockPanel.Name = "aExtaInfoDockPanel";
      this.aExtaInfoDockPanel.OriginalSize = new System.Drawing.Size(308, 156);
      this.aExtaInfoDockPanel.Size = new System.Drawing.Size(308, 156);
      this.aExtaInfoDockPanel.Text = "其他資料";
      // 
      // controlContainer5
      // 
      this.controlContainer5.Controls.Add(this.aArea);
      this.controlContainer5.Controls.Add(this.label3);
      this.controlContainer5.Location = new System.Drawing.Point(0, 0);
      this.controlContainer5.Name = "controlContainer5";
      this.controlContainer5.Size = new System.Drawing.Size(308, 156);
      this.controlContainer5.TabIndex = 0;
      // 
      // aArea
      // 
      this.aArea.Location = new System.Drawing.Point(73, 19);
      this.aArea.Name = "aArea";
      this.aArea.Size = new System.Drawing.Size(215, 32);
      this.aArea.TabIndex = 1;
      this.aArea.TextChanged += new System.EventHandler(this.OnExtraInfoChanged);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(15, 22);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(52, 24);
      this.label3.TabIndex = 0;
      this.label3.Text = "面積:";
      // 
      // aPropertyDockPanel
      // 
      this.aPropertyDockPanel.Controls.Add(this.controlContainer1);
      this.aPropertyDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
      this.aPropertyDockPanel.FloatVertical = true;
      this.aPropertyDockPanel.ID = new System.Guid("c8bad0d5-d2ed-414a-ab09-e8d1ea652710");
      this.aPropertyDockPanel.Location = new System.Drawing.Point(4, 23);
      this.aPropertyDockPanel.Name = "aPropertyDockPanel";
      this.aPropertyDockPanel.OriginalSize = new System.Drawing.Size(308, 156);
      this.aPropertyDockPanel.Size = new System.Drawing.Size(308, 156);
      this.aPropertyDockPanel.Text = "特性設定";
      // 
      // controlContainer1
      // 
      this.controlContainer1.Controls.Add(this.aProperty);
      this.controlContainer1.Controls.Add(this.aPropertyDescription);
      this.controlContainer1.Location = new System.Drawing.Point(0, 0);
      this.controlContainer1.Name = "controlContainer1";
      this.controlContainer1.Size = new System.Drawing.Size(308, 156);
      this.controlContainer1.TabIndex = 0;
      // 
      // aProperty
      // 
      this.aProperty.AutoGenerateRows = true;
      this.aProperty.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aProperty.Location = new System.Drawing.Point(0, 0);
      this.aProperty.Name = "aProperty";
      this.aProperty.OptionsBehavior.ResizeRowHeaders = false;
      this.aProperty.OptionsBehavior.ResizeRowValues = false;
      this.aProperty.Size = new System.Drawing.Size(308, 74);
      this.aProperty.TabIndex = 0;
      this.aProperty.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.aProperty_CellValueChanged);
      // 
      // aPropertyDescription
      // 
      this.aPropertyDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.aPropertyDescription.Location = new System.Drawing.Point(0, 74);
      this.aPropertyDescription.Name = "aPropertyDescription";
      this.aPropertyDescription.PropertyGrid = this.aProperty;
      this.aPropertyDescription.Size = new System.Drawing.Size(308, 82);
      this.aPropertyDescription.TabIndex = 1;
      this.aPropertyDescription.TabStop = false;
      // 
      // aRentDockPanel
      // 
      this.aRentDockPanel.Controls.Add(this.controlContainer4);
      this.aRentDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
      this.aRentDockPanel.FloatVertical = true;
      this.aRentDockPanel.ID = new System.Guid("253bb525-4db4-45a1-8637-ccf08e815fbe");
      this.aRentDockPanel.Location = new System.Drawing.Point(4, 23);
      this.aRentDockPanel.Name = "aRentDockPanel";
      this.aRentDockPanel.OriginalSize = new System.Drawing.Size(308, 156);
      this.aRentDockPanel.Size = new System.Drawing.Size(308, 156);
      this.aRentDockPanel.Text = "租金資料";
      this.aRentDockPanel.Click += new System.EventHandler(this.aRentDockPanel_Click);
      // 
      // controlContainer4
      // 
      this.controlContainer4.Controls.Add(this.label2);
      this.controlContainer4.Controls.Add(this.label1);
      this.controlContainer4.Controls.Add(this.aRentPanel);
      this.controlContainer4.Location = new System.Drawing.Point(0, 0);
      this.controlContainer4.Name = "controlContainer4";
      this.controlContainer4.Size = new System.Drawing.Size(308, 156);
      this.controlContainer4.TabIndex = 0;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.label2.Location = new System.Drawing.Point(171, 4);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(64, 24);
      this.label2.TabIndex = 7;
      this.label2.Text = "租金";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.label1.Location = new System.Drawing.Point(241, 4);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 24);
      this.label1.TabIndex = 1;
      this.label1.Text = "按金";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // aRentPanel
      // 
      this.aRentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.aRentPanel.Location = new System.Drawing.Point(0, 30);
      this.aRentPanel.Name = "aRentPanel";
      this.aRentPanel.Padding = new System.Windows.Forms.Padding(5);
      this.aRentPanel.Size = new System.Drawing.Size(326, 126);
      this.aRentPanel.TabIndex = 0;
      // 
      // aCanvas
      // 
      this.aCanvas.ControlMovingMode = false;
      this.aCanvas.Cursor = System.Windows.Forms.Cursors.Default;
      this.aCanvas.DefaultCursor = System.Windows.Forms.Cursors.Default;
      this.aCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aCanvas.DrawVisibleOnly = false;
      this.aCanvas.Font = new System.Drawing.Font("Verdana", 10F);
      this.aCanvas.Location = new System.Drawing.Point(20, 48);
      this.aCanvas.MainHeaderBackColor = System.Drawing.Color.LightGray;
      this.aCanvas.MainHeaderForeColor = System.Drawing.Color.White;
      this.aCanvas.Margin = new System.Windows.Forms.Padding(4);
      this.aCanvas.Name = "aCanvas";
      this.aCanvas.SelectionColor = System.Drawing.Color.FromArgb(50, 50, 50);
      this.aCanvas.SelectionCornerColor = System.Drawing.Color.FromArgb(50, 50, 50);
      this.aCanvas.ShowUnitStatus = true;
      this.aCanvas.Size = new System.Drawing.Size(574, 595);
      this.aCanvas.TabIndex = 3;
      this.aCanvas.UnitSelected += new System.EventHandler(this.aCanvas_UnitSelected);
      this.aCanvas.ItemClicked += new System.EventHandler<EvlaViaDrawing.Canvas.ItemClickedArgs>(this.aCanvas_ItemClicked);
      this.aCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.aCanvas_MouseMove);
      // 
      // aStatusBar
      // 
      this.aStatusBar.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aStatusTooltips});
      this.aStatusBar.Location = new System.Drawing.Point(0, 643);
      this.aStatusBar.Name = "aStatusBar";
      this.aStatusBar.Size = new System.Drawing.Size(930, 29);
      this.aStatusBar.TabIndex = 5;
      this.aStatusBar.Text = "statusStrip1";
      // 
      // aStatusTooltips
      // 
      this.aStatusTooltips.Name = "aStatusTooltips";
      this.aStatusTooltips.Size = new System.Drawing.Size(18, 24);
      this.aStatusTooltips.Text = "-";
      // 
      // aTopPanel
      // 
      this.aTopPanel.Controls.Add(this.aFloorPlan);
      this.aTopPanel.Controls.Add(this.aCaption);
      this.aTopPanel.Controls.Add(this.aSearch);
      this.aTopPanel.Controls.Add(this.aDate);
      this.aTopPanel.Controls.Add(this.aDateCaption);
      this.aTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.aTopPanel.Location = new System.Drawing.Point(20, 0);
      this.aTopPanel.Name = "aTopPanel";
      this.aTopPanel.Size = new System.Drawing.Size(574, 48);
      this.aTopPanel.TabIndex = 0;
      // 
      // aFloorPlan
      // 
      this.aFloorPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.aFloorPlan.FormattingEnabled = true;
      this.aFloorPlan.Location = new System.Drawing.Point(239, 9);
      this.aFloorPlan.Name = "aFloorPlan";
      this.aFloorPlan.Size = new System.Drawing.Size(196, 32);
      this.aFloorPlan.TabIndex = 1;
      this.aFloorPlan.Visible = false;
      this.aFloorPlan.SelectedIndexChanged += new System.EventHandler(this.aFloorPlan_SelectedIndexChanged);
      // 
      // aCaption
      // 
      this.aCaption.Dock = System.Windows.Forms.DockStyle.Right;
      this.aCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aCaption.Location = new System.Drawing.Point(393, 0);
      this.aCaption.Name = "aCaption";
      this.aCaption.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
      this.aCaption.Size = new System.Drawing.Size(181, 48);
      this.aCaption.TabIndex = 47;
      this.aCaption.Text = "-";
      this.aCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // aSearch
      // 
      this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F);
      this.aSearch.Location = new System.Drawing.Point(429, 8);
      this.aSearch.Name = "aSearch";
      this.aSearch.Size = new System.Drawing.Size(88, 33);
      this.aSearch.TabIndex = 2;
      this.aSearch.Text = "重整";
      this.aSearch.UseVisualStyleBackColor = true;
      this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
      // 
      // aDate
      // 
      this.aDate.CustomFormat = "yyyy/MM/dd";
      this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.aDate.Location = new System.Drawing.Point(68, 9);
      this.aDate.Name = "aDate";
      this.aDate.Size = new System.Drawing.Size(165, 32);
      this.aDate.TabIndex = 0;
      this.aDate.ValueChanged += new System.EventHandler(this.aDate_ValueChanged);
      // 
      // aDateCaption
      // 
      this.aDateCaption.AutoSize = true;
      this.aDateCaption.Location = new System.Drawing.Point(10, 13);
      this.aDateCaption.Name = "aDateCaption";
      this.aDateCaption.Size = new System.Drawing.Size(52, 24);
      this.aDateCaption.TabIndex = 45;
      this.aDateCaption.Text = "日期:";
      // 
      // aToolTipController
      // 
      this.aToolTipController.AutoPopDelay = 100;
      this.aToolTipController.InitialDelay = 100;
      this.aToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
      // 
      // FloorPlanForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(930, 672);
      this.Controls.Add(this.aCanvas);
      this.Controls.Add(this.aTopPanel);
      this.Controls.Add(this.panelContainer1);
      this.Controls.Add(this.hideContainerLeft);
      this.Controls.Add(this.hideContainerRight);
      this.Controls.Add(this.aStatusBar);
      this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.Margin = new System.Windows.Forms.Padding(6);
      this.Name = "FloorPlanForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "平面圖設計";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FloorPlanForm_FormClosing);
      this.Load += new System.EventHandler(this.FloorPlanForm_Load);
      this.Shown += new System.EventHandler(this.FloorPlanForm_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.aDockManager)).EndInit();
      this.hideContainerRight.ResumeLayout(false);
      this.aMonthDockPanel.ResumeLayout(false);
      this.controlContainer2.ResumeLayout(false);
      this.aMonthPanel.ResumeLayout(false);
      this.hideContainerLeft.ResumeLayout(false);
      this.aLegendDockPanel.ResumeLayout(false);
      this.controlContainer3.ResumeLayout(false);
      this.aRentStatusGroup.ResumeLayout(false);
      this.aRentStatusGroup.PerformLayout();
      this.panelContainer1.ResumeLayout(false);
      this.aToolDockPanel.ResumeLayout(false);
      this.dockPanel1_Container.ResumeLayout(false);
      this.dockPanel1_Container.PerformLayout();
      this.panelContainer2.ResumeLayout(false);
      this.aExtaInfoDockPanel.ResumeLayout(false);
      this.controlContainer5.ResumeLayout(false);
      this.controlContainer5.PerformLayout();
      this.aPropertyDockPanel.ResumeLayout(false);
      this.controlContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.aProperty)).EndInit();
      this.aRentDockPanel.ResumeLayout(false);
      this.controlContainer4.ResumeLayout(false);
      this.aStatusBar.ResumeLayout(false);
      this.aStatusBar.PerformLayout();
      this.aTopPanel.ResumeLayout(false);
      this.aTopPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button aAddBox;
    private FloorPlanForm.MyDockManager aDockManager;
    private DevExpress.XtraBars.Docking.DockPanel aToolDockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
    private FlatCanvas aCanvas;
    private System.Windows.Forms.Button aDeleteBox;
    private DevExpress.XtraBars.Docking.DockPanel aPropertyDockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
    private DevExpress.XtraVerticalGrid.PropertyGridControl aProperty;
    private DevExpress.XtraVerticalGrid.PropertyDescriptionControl aPropertyDescription;
    private System.Windows.Forms.Button aSave;
    private System.Windows.Forms.StatusStrip aStatusBar;
    private System.Windows.Forms.ToolStripStatusLabel aStatusTooltips;
    private System.Windows.Forms.Panel aTopPanel;
    private System.Windows.Forms.DateTimePicker aDate;
    private System.Windows.Forms.Label aDateCaption;
    private System.Windows.Forms.Button aSearch;
    private System.Windows.Forms.Label aCaption;
    private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
    private DevExpress.XtraBars.Docking.DockPanel aMonthDockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
    private rental.General.EventCalendar aCalendar;
    private System.Windows.Forms.Panel aMonthPanel;
    private System.Windows.Forms.Label aMonthCaption;
    private System.Windows.Forms.Button aNextMonth;
    private System.Windows.Forms.Button aPreviewMonth;
    private System.Windows.Forms.Label aSelectedCaption;
    private System.Windows.Forms.Button aSizeDelete;
    private System.Windows.Forms.Button aSizeAdd;
    private System.Windows.Forms.ComboBox aFloorPlan;
    private System.Windows.Forms.Label aRentPaidStatus;
    private System.Windows.Forms.Label aRentStatus;
    private DevExpress.XtraBars.Docking.DockPanel aLegendDockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer controlContainer3;
    private System.Windows.Forms.GroupBox aFloorPlanStatusGroup;
    private System.Windows.Forms.GroupBox aRentStatusGroup;
    private DevExpress.XtraBars.Docking.DockPanel aRentDockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer controlContainer4;
    private System.Windows.Forms.Panel aRentPanel;
    private DevExpress.XtraBars.Docking.DockPanel panelContainer2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button aCopy;
    private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerRight;
    private System.Windows.Forms.Button aExport;
    private System.Windows.Forms.Button aImport;
    private System.Windows.Forms.Button aClose;
    private DevExpress.XtraBars.Docking.DockPanel aExtaInfoDockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer controlContainer5;
    private System.Windows.Forms.TextBox aArea;
    private System.Windows.Forms.Label label3;
    private DevExpress.Utils.ToolTipController aToolTipController;
    private System.Windows.Forms.Button aAlignDown;
    private System.Windows.Forms.Button aAlignTop;
    private System.Windows.Forms.Button aMoveDown;
    private System.Windows.Forms.Button aAlignRight;
    private System.Windows.Forms.Button aMoveUp;
    private System.Windows.Forms.Button aAlignLeft;
    private System.Windows.Forms.Button aMoveRight;
    private System.Windows.Forms.Button aMoveLeft;
    private System.Windows.Forms.Button aImportExcel;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private memdb.controls.numberinput aAreaWidth;
    private memdb.controls.numberinput aAreaHeight;
    private System.Windows.Forms.Label label6;
    private memdb.controls.numberinput aAreaCount;
    private System.Windows.Forms.Label aMessage;
    private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerLeft;
  }
}
