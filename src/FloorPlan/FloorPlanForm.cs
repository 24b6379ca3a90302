/*
 * Drives a floor-plan window built around a FlatCanvas that runs in one of two modes: design, for
 * laying out, sizing, aligning, pricing, importing and exporting boxes, or select-only, for
 * browsing rentals at a chosen date. The constructor builds the tooltip label, the three rent
 * inputs and the extra top-bar buttons, and binds the floor-plan combo. A caller then picks a mode
 * with ShowDesign or ShowSelectOnly and calls Init with a floor plan id and date, which loads
 * colours, canvas data, flat and expense tables, and the legend. When the form is shown, RefreshUI
 * and LoadDockPanel read the canvas mode to decide which controls and dock panels appear and
 * whether a saved layout is restored. The shared _Loading flag stops change handlers from writing
 * back or reloading while the code itself is filling controls, and the filtered DataViews are
 * reused on every mouse move and calendar cell paint.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using System.IO;
using System.Drawing.Imaging;
using common = rental.Common;
using rental.General;
using System.Drawing;
using System.Drawing.Drawing2D;
using GemBox.Spreadsheet;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraVerticalGrid.Events;
using EvlaViaDrawing.Unit;
using EvlaViaDrawing.Canvas;

namespace rental.FloorPlan
{
  public partial class FloorPlanForm : Form
  {
    /// <summary>
    /// Holds tooltip data for one section, looked up by hit-test key in aCanvas_MouseMove. Only
    /// Area and Price are read there; the defaults are -1, an empty string and 0.
    /// </summary>
    public class SectionInfo
    {
      public SectionInfo()
      {
      }
      public long SectionAutoID = -1;
      public string Area = "";
      public decimal Price = 0;
      public Dictionary<string, decimal> PriceList = new Dictionary<string, decimal>();
    }

    /// <summary>
    /// Subclass of DockManager with no added behaviour; each constructor passes its argument to the
    /// matching base constructor, and the designer uses the container overload.
    /// </summary>
    public class MyDockManager : DevExpress.XtraBars.Docking.DockManager
    {
      public MyDockManager()
      {
      }

      public MyDockManager(System.ComponentModel.IContainer container) : base(container)
      {
      }

      public MyDockManager(ContainerControl form) : base(form)
      {
      }
    }

    #region variables
    /// <summary>
    /// Set to true by ShowDesign. When true, FormClosing asks for confirmation before closing;
    /// ShowSelectOnly and a successful save reset it to false.
    /// </summary>
    private bool _AskClose = false;
    /// <summary>
    /// Flat rows for the current floor plan, replaced by LoadFlatData. The view is null until
    /// LoadFlatData first runs, and its RowFilter is rewritten for every calendar cell painted.
    /// </summary>
    private DataTable _AllFlatDataTable = new DataTable();
    private DataView _AllFlatDataView = null;
    /// <summary>
    /// FloorPlanExpense rows for the current plan with an invoice id above -1, sorted by flat id
    /// and then date; the calendar filters this view to decide whether a day counts as paid.
    /// </summary>
    private DataTable _AllFloorPlanExpenseDataTable = new DataTable();
    private DataView _AllFloorPlanExpenseDataView = null;
    /// <summary>
    /// Keyed by the unit key that the canvas hit test returns. When a key is absent, the tooltip
    /// simply leaves out the section area and price lines.
    /// </summary>
    public Dictionary<string, SectionInfo> _SectionList = new Dictionary<string, SectionInfo>();

    /// <summary>
    /// Hand-drawn tooltip added to the canvas's parent so it can float over the canvas; it starts
    /// parked off-screen at (-500, -500).
    /// </summary>
    Label _TooltipLabel = new Label();
    DataView _TooltipDataView = null;
    /// <summary>
    /// Last mouse position at which the tooltip was placed, so it is moved only when the pointer
    /// actually moves.
    /// </summary>
    Point _LastPoint = new Point();

    /// <summary>
    /// Legend and calendar colours. These defaults are overwritten in Init from stored settings.
    /// </summary>
    Color _RentColor = Color.LightGray;
    Color _PaidRentColor = Color.LightGray;
    Color _MainHeaderColor = Color.LightGray;
    Color _ReserveForeColor = Color.White;
    Color _ReserveBackColor = Color.Black;

    /// <summary>
    /// Created in the constructor only after the data has loaded; RefreshUI checks them for null
    /// before positioning them.
    /// </summary>
    Button _ShowInvoiceButton = null;
    Button _ShowContractButton = null;
    Button _ShowCustomerButton = null;
    Button _ShowFloorplanListButton = null;
    Button _ResetPanelButton = null;

    /// <summary>
    /// True while the code fills controls itself. aFloorPlan_SelectedIndexChanged,
    /// OnInputOnValueChange, OnExtraInfoChanged, AlignCells and MoveCells return early while it is
    /// set.
    /// </summary>
    bool _Loading = false;
    /// <summary>
    /// Ascending size steps used by aSizeAdd_Click and aSizeDelete_Click. Each click moves a box's
    /// thickness to the next step up or down.
    /// </summary>
    List<int> _SizeList = new List<int>() { 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 500 };
    /// <summary>
    /// Snapshot of the designer's dock layout, taken in LoadDockPanel before any saved layout is
    /// restored, so that ResetDockPanel can return to it.
    /// </summary>
    MemoryStream _OriginalLayout = new MemoryStream(1024);

    #endregion

    public FloorPlanForm()
    {
      InitializeComponent();

      // Binding the combo in LoadFloorPlan raises SelectedIndexChanged; with _Loading set, that
      // handler returns before it calls InitFloorPlan.
      this._Loading = true;

      this._TooltipLabel.Visible = true;
      // Parent is the form, the same container as the canvas, so the label's coordinates match the
      // canvas's mouse coordinates as long as the canvas sits at the parent's origin.
      aCanvas.Parent.Controls.Add(this._TooltipLabel);
      this._TooltipLabel.Location = new Point(-500, -500);
      this._TooltipLabel.AutoSize = false;
      this._TooltipLabel.Width = 180;
      this._TooltipLabel.Height = 80;
      this._TooltipLabel.TextAlign = ContentAlignment.TopLeft;
      this._TooltipLabel.Padding = new Padding(5);
      this._TooltipLabel.BackColor = Color.FromArgb(0xFF, 0xE7, 0x99);
      this._TooltipLabel.ForeColor = Color.Black;
      this._TooltipLabel.BorderStyle = BorderStyle.FixedSingle;
      this._TooltipLabel.BringToFront();
      this._TooltipLabel.Font = Common.GetFont(12, FontStyle.Regular);

      Common.SetApperance(aProperty, Common.GetFont(12, FontStyle.Regular));
      aCalendar.SetupWeekname(new string[]
      {
        "日","一","二","三","四","五","六"
      });

      aCalendar.Today = DateTime.Today;

      // Rent inputs are created here, before _Loading is cleared, so their setup does not trigger
      // OnInputOnValueChange.
      LoadFloorPlan();
      InitRentInfo();
      this._Loading = false;

      this._ShowInvoiceButton = new Button();
      this._ShowContractButton = new Button();
      this._ShowCustomerButton = new Button();
      this._ShowFloorplanListButton = new Button();
      this._ResetPanelButton = new Button();
      this.aTopPanel.Controls.Add(_ShowInvoiceButton);
      this.aTopPanel.Controls.Add(_ShowContractButton);
      this.aTopPanel.Controls.Add(_ShowCustomerButton);
      this.aTopPanel.Controls.Add(_ShowFloorplanListButton);
      this.aTopPanel.Controls.Add(_ResetPanelButton);
      _ShowInvoiceButton.BringToFront();
      _ShowContractButton.BringToFront();
      _ShowCustomerButton.BringToFront();
      _ShowFloorplanListButton.BringToFront();
      _ResetPanelButton.BringToFront();


      _ShowInvoiceButton.Text = "繳款記錄";
      // Each button is as wide as its preferred size plus 10, as tall as aSearch, and sits 10 px
      // right of the previous one. The chain starts at aSearch, so RefreshUI recomputes it
      // whenever aSearch moves.
      _ShowInvoiceButton.Size = new Size(_ShowInvoiceButton.GetPreferredSize(_ShowInvoiceButton.Size).Width + 10, this.aSearch.Height);
      _ShowInvoiceButton.Location = new Point(aSearch.Right + 10, aSearch.Top);
      _ShowInvoiceButton.Click += (object sender, EventArgs e) =>
      {
        // The listing dialog runs modally here; RefreshData then reloads the canvas so that
        // payments recorded in the dialog show at once.
        var CL = new memdb.controls.ButtonClickArgs(null, null, null, null, null, null, null);
        CL.Args = new Master.InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal);
        (CL.Args as Master.InvoiceEdit.InvoiceArgs).ShowFlatFilter = true;
        Master.InvoiceEdit.OnShowListingType(sender, CL, EventType.Flat, -1, "");
        RefreshData();
      };

      _ShowContractButton.Text = "合約管理";
      _ShowContractButton.Size = new Size(_ShowContractButton.GetPreferredSize(_ShowContractButton.Size).Width + 10, this.aSearch.Height);
      _ShowContractButton.Location = new Point(_ShowInvoiceButton.Right + 10, _ShowInvoiceButton.Top);
      _ShowContractButton.Click += (object sender, EventArgs e) =>
      {
        // After the contract listing closes, the canvas is reloaded for the current plan and date.
        Master.FloorPlanContractEdit.OnShowListing(this, null, EventType.Flat);
        RefreshData();
      };

      _ShowCustomerButton.Text = "客戶資料";
      _ShowCustomerButton.Size = new Size(_ShowCustomerButton.GetPreferredSize(_ShowCustomerButton.Size).Width + 10, this.aSearch.Height);
      _ShowCustomerButton.Location = new Point(_ShowContractButton.Right + 10, _ShowContractButton.Top);
      _ShowCustomerButton.Click += (object sender, EventArgs e) =>
      {
        Master.CustomerEdit.OnShowListing("客戶資料", false);
        RefreshData();
      };

      // Help text for the month panel, describing the right-click and Ctrl-left-click actions
      // handled in aCanvas_ItemClicked.
      aMessage.Text = "Right Click - 更改狀態";
      aMessage.Text += "\r\nCtrl-Left Click - 更改編號";

      _ShowFloorplanListButton.Text = "迷你倉列表";
      _ShowFloorplanListButton.Size = new Size(_ShowFloorplanListButton.GetPreferredSize(_ShowFloorplanListButton.Size).Width + 10, this.aSearch.Height);
      _ShowFloorplanListButton.Location = new Point(_ShowCustomerButton.Right + 10, _ShowCustomerButton.Top);
      _ShowFloorplanListButton.Click += (object sender, EventArgs e) =>
      {
        Master.FloorPlanEdit.ShowDetailsListing("迷你倉列表", Common.GetComboID(aFloorPlan, -1));
        RefreshData();
      };

      // Shown only when Common.GetDataLevel returns 140 or more.
      _ShowFloorplanListButton.Visible = Common.GetDataLevel() >= 140;

      _ResetPanelButton.Text = "重設 Panel";
      _ResetPanelButton.Size = new Size(_ResetPanelButton.GetPreferredSize(_ResetPanelButton.Size).Width + 10, this.aSearch.Height);
      _ResetPanelButton.Location = new Point(_ShowFloorplanListButton.Right + 10, _ShowFloorplanListButton.Top);
      // Restores the snapshot in _OriginalLayout, but only after the user confirms.
      _ResetPanelButton.Click += (object sender, EventArgs e) =>
      {
        if (Common.ShowMessage("是否確定重設 Panel 位置？", EvlaViaCore.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
        {
          ResetDockPanel();
        }
      };
    }

    /// <summary>
    /// Binds the combo to enabled floor plans, ordered by index and then caption. ValueMember is
    /// the auto id, which GetComboID reads later as the plan id.
    /// </summary>
    public void LoadFloorPlan()
    {
      var _Data = Common.DBController.Fill("select * from FloorPlan where flr_enabled = 1 order by flr_index, flr_caption");
      aFloorPlan.ValueMember = "_auto_id";
      aFloorPlan.DisplayMember = "flr_caption";
      aFloorPlan.DataSource = new DataView(_Data);
    }

    #region event method

    /// <summary>
    /// Runs after the caller has chosen a mode and called Init, so RefreshUI and LoadDockPanel see
    /// the final CanvasMode. LoadDockPanel runs last so its snapshot captures the designer layout
    /// before the registry layout replaces it.
    /// </summary>
    private void FloorPlanForm_Shown(object sender, EventArgs e)
    {
      this.WindowState = FormWindowState.Maximized;
      RefreshUI();
      RefreshCalendar();
      aCanvas.Focus();
      LoadDockPanel();
    }

    /// <summary>
    /// Leaves _AskClose false and switches the canvas to read-only selection; the controls are
    /// rearranged only when RefreshUI runs.
    /// </summary>
    public void ShowSelectOnly()
    {
      _AskClose = false;

      aCanvas.Setting.CanvasMode = Mode.SelectOnly;
      aCanvas.InvalidateOptimized(false);
    }

    /// <summary>
    /// Sets _AskClose so that closing asks for confirmation, and switches the canvas to editing.
    /// </summary>
    public void ShowDesign()
    {
      _AskClose = true;

      aCanvas.Setting.CanvasMode = Mode.Design;
      aCanvas.InvalidateOptimized(false);
    }

    public void RefreshFlatData()
    {
      aCanvas.RefreshFlatData();
    }

    /// <summary>
    /// Invalidate repaints the calendar, which calls aCalendar_OnBeforeCellDraw for each day using
    /// the current LastHighlightKey. The month caption shows the calendar date in year-month form.
    /// </summary>
    public void RefreshCalendar()
    {
      aCalendar.RefreshMonthInfo();
      aCalendar.Invalidate();
      aSelectedCaption.Text = aCanvas.LastHighlightKey;
      aMonthCaption.Text = aCalendar.Date.ToString("yyyy-MM");
    }

    /// <summary>
    /// In design mode this hides the date, refresh and combo controls and the month panel, and lets
    /// the caption fill the top bar. Otherwise it hides the design, property, rent and extra-info
    /// panels and right-aligns the caption.
    /// </summary>
    public void RefreshUI()
    {
        if (aCanvas.Setting.CanvasMode == Mode.Design)
      {
        aDateCaption.Visible = false;
        aDate.Visible = false;
        aSearch.Visible = false;
        aFloorPlan.Visible = false;
        aMonthDockPanel.Hide();
        aCaption.Dock = DockStyle.Fill;
        aCaption.TextAlign = ContentAlignment.MiddleLeft;
      }
      else
      {
        aToolDockPanel.Hide();
        aPropertyDockPanel.Hide();
        aRentDockPanel.Hide();
        aExtaInfoDockPanel.Hide();

        aDateCaption.Visible = true;
        aDate.Visible = true;
        aSearch.Visible = true;
        aCaption.Dock = DockStyle.Right;
        aCaption.TextAlign = ContentAlignment.MiddleRight;
      }

      // Re-chains the buttons after aSearch, because ShowFloorPlanList may have moved aSearch.
      if (this._ShowInvoiceButton != null && this._ShowContractButton != null && this._ShowCustomerButton != null)
      {
        this._ShowInvoiceButton.Location = new Point(aSearch.Right + 10, aSearch.Top);
        this._ShowContractButton.Location = new Point(_ShowInvoiceButton.Right + 10, _ShowInvoiceButton.Top);
        this._ShowCustomerButton.Location = new Point(_ShowContractButton.Right + 10, _ShowContractButton.Top);
        this._ShowFloorplanListButton.Location = new Point(_ShowCustomerButton.Right + 10, _ShowCustomerButton.Top);
      }
    }

    /// <summary>
    /// Has no effect in design mode. Otherwise it shows or hides the combo and places aSearch 20 px
    /// right of whichever control now ends the row.
    /// </summary>
    public void ShowFloorPlanList(bool pShow)
    {
      if (this.aCanvas.Setting.CanvasMode != Mode.Design)
      {
        aFloorPlan.Visible = pShow;
        if (pShow == true)
        {
          aSearch.Left = aFloorPlan.Right + 20;
        }
        else
        {
          aSearch.Left = aDate.Right + 20;
        }
      }
    }

    /// <summary>
    /// Order matters here: aCanvas.Init sets CurrentAutoID, which LoadFlatData queries by. Setting
    /// SelectedValue runs while _Loading is set, so the combo handler does not re-enter Init.
    /// </summary>
    public void Init(string pCaption, long pAutoID, DateTime pDate)
    {
      this._Loading = true;

      // Settings hold packed ARGB integers. A missing rent, paid or header colour falls back to
      // transparent, and the reserve colours fall back to white on black.
      int _RentColorNumber = Common.GetSetting<int>("color_rent", Color.Transparent.ToArgb());
      int _PaidRentColorNumber = Common.GetSetting<int>("color_paidrent", Color.Transparent.ToArgb());
      int _MainHeaderColorNumber = Common.GetSetting<int>("color_mainheader", Color.Transparent.ToArgb());
      int _ReserveForeColorNumber = Common.GetSetting<int>("color_reservefore", Color.White.ToArgb());
      int _ReserveBackColorNumber = Common.GetSetting<int>("color_reserveback", Color.Black.ToArgb());

      _RentColor = Color.FromArgb(_RentColorNumber);
      _PaidRentColor = Color.FromArgb(_PaidRentColorNumber);
      _MainHeaderColor = Color.FromArgb(_MainHeaderColorNumber);
      _ReserveForeColor = Color.FromArgb(_ReserveForeColorNumber);
      _ReserveBackColor = Color.FromArgb(_ReserveBackColorNumber);

      aCanvas.ReserveForeColor = this._ReserveForeColor;
      aCanvas.ReserveBackColor = this._ReserveBackColor;

      aRentStatus.Text = "已租";
      aRentStatus.BackColor = _RentColor;
      aRentPaidStatus.Text = "已繳款";
      aRentPaidStatus.BackColor = _PaidRentColor;

      aCaption.Text = pCaption;
      // aDate_ValueChanged does not check _Loading, so this assignment can also trigger
      // RefreshData.
      aDate.Value = pDate.Date;
      aCanvas.Init(pAutoID, pDate);
      LoadFlatData();

      aFloorPlan.SelectedValue = pAutoID;

      LoadExpiryLegend();
      this._Loading = false;
    }

    /// <summary>
    /// Rebuilds the floor-plan legend as a vertical stack of auto-sized labels: unrented, rented,
    /// each expiry status, then Status rows and ContractType rows. A 10 px gap separates each
    /// non-empty group.
    /// </summary>
    public void LoadExpiryLegend()
    {
      aFloorPlanStatusGroup.Controls.Clear();
      aRentStatus.Font = aLegendDockPanel.Font;
      aRentPaidStatus.Font = aLegendDockPanel.Font;

      int _Top = 30;
      var _ExpiryList = new List<FlatCanvas.ExpiryInfo>();
      _ExpiryList.Add(aCanvas.GetUnrentStatusInfo());
      _ExpiryList.Add(aCanvas.GetRentStatusInfo());
      _ExpiryList.AddRange(aCanvas.GetExpiryStatusList());

      // The lambda captures _Top, so each call places its label at the current _Top and then
      // advances it. With 24 px labels the tops run 30, 64, 98.
      Action<string, Color, Color> AddLabel = (pName, pForeColor, pBackColor) =>
      {
        Label _Label = new Label();
        _Label.Text = pName;
        _Label.ForeColor = pForeColor;
        _Label.BackColor = pBackColor;
        _Label.Visible = true;
        _Label.Location = new Point(20, _Top);
        _Label.AutoSize = true;
        _Label.Font = aLegendDockPanel.Font;
        aFloorPlanStatusGroup.Controls.Add(_Label);
        _Top += _Label.Height + 10;
      };

      foreach (var _Expiry in _ExpiryList)
      {
        AddLabel(_Expiry.Name + " - " + Common.GetExpiryScopeCaption(_Expiry.Scope), _Expiry.ForeColor, _Expiry.BackColor);
      }

      var _Dt = Common.DBController.Fill("select * from [Status] order by stat_index, stat_name");
      if (_Dt.Rows.Count > 0)
      {
        _Top += 10;
        foreach (DataRow _Row in _Dt.Rows)
        {
          // A row whose colour value cannot be converted throws here and is skipped without a
          // label; the loop continues with the next row.
          try
          {
            AddLabel(
              _Row["stat_name"].ToString(),
              Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "stat_forecolor", Color.Black.ToArgb()))),
              Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "stat_backcolor", Color.Transparent.ToArgb())))
            );
          }
          catch (Exception) { }
        }
      }

      var _CotDt = Common.DBController.Fill("select * from ContractType order by cot_name");
      if (_CotDt.Rows.Count > 0)
      {
        _Top += 10;
        foreach (DataRow _Row in _CotDt.Rows)
        {
          try
          {
            AddLabel(
              _Row["cot_name"].ToString(),
              Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "cot_forecolor", Color.Black.ToArgb()))),
              Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "cot_backcolor", Color.Transparent.ToArgb())))
            );
          }
          catch (Exception) { }
        }
      }

      // Makes the group box taller than the bottom of the last label, so every added label stays
      // inside it.
      aFloorPlanStatusGroup.Height = _Top + 1000;
    }

    /// <summary>
    /// Reloads the flat and expense tables for the canvas's current plan. The id is formatted
    /// straight into the SQL text.
    /// </summary>
    public void LoadFlatData()
    {
      _AllFlatDataTable = Common.DBController.Fill(
        string.Format("select * from Flat where flat_flr_auto_id = {0} ", aCanvas.CurrentAutoID)
      );
      _AllFlatDataView = new DataView(_AllFlatDataTable);

      this._AllFloorPlanExpenseDataTable = Common.DBController.Fill(string.Format(
        "select * from FloorPlanExpense where flx_flr_auto_id = {0} and flx_inv_auto_id > -1 ", aCanvas.CurrentAutoID));
      this._AllFloorPlanExpenseDataView = new DataView(this._AllFloorPlanExpenseDataTable);
      this._AllFloorPlanExpenseDataView.Sort = "flx_flat_auto_id, flx_datetime";

      // A second view over the same flat table, sorted newest start date first, so index 0 after
      // filtering by code is the latest lease for that unit.
      _TooltipDataView = new DataView(_AllFlatDataTable);
      _TooltipDataView.Sort = "flat_startdate desc";

      // Clears any tooltip the DevExpress controller holds for the canvas, so only _TooltipLabel
      // shows.
      this.aToolTipController.SetToolTip(aCanvas, "");
    }

    private void aMainPropery_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      aCanvas.Invalidate();
    }

    /// <summary>
    /// Adds a 300 x 100 box with base columns A to E, then reapplies header colours so the new box
    /// matches the others.
    /// </summary>
    private void aAddBox_Click(object sender, EventArgs e)
    {
      var _Item = new DrawItemBox();
      _Item.Info = new DrawItemBox.BoxInfo();
      _Item.Info.BaseColumnList = "A,B,C,D,E";
      _Item.CanvasSize = new SizeF(300, 100);
      aCanvas.AddUnit(_Item, true, true);
      aCanvas.UpdateUnitMainHeaderColor();
      aCanvas.InvalidateOptimized(false);
    }

    /// <summary>
    /// Does nothing when nothing is selected. After confirmation, each selected box that came from
    /// the database, meaning it has a Data row, registers its fls_auto_id with AddDeleteRow before
    /// the units are removed; new, unsaved boxes are just removed.
    /// </summary>
    private void aDeleteBox_Click(object sender, EventArgs e)
    {
      if (aCanvas.GetSelectedUnitCollection().Count < 1)
      {
        return;
      }

      if (Common.ShowMessage("是否確定刪除所選區域？", EvlaViaCore.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
      {
        aCanvas.GetSelectedUnitCollection().ForEach(_Item =>
        {
          var _Box = _Item as DrawItemBox;
          if (_Box != null)
          {
            var _Data = _Box.Info.Data;
            if (_Data != null)
            {
              long _SectionAutoID = Convert.ToInt64(_Data["fls_auto_id"]);
              aCanvas.AddDeleteRow(_SectionAutoID);
            }
          }
        });

        aCanvas.RemoveSelectedUnit();
        aCanvas.InvalidateOptimized(false);
      }
    }

    /// <summary>
    /// Shows one selected box's Info in the property grid, or several Info objects together so that
    /// a grid edit applies to all of them. The rent inputs are then refilled under _Loading so
    /// their change events do not write the values back.
    /// </summary>
    private void aCanvas_UnitSelected(object sender, EventArgs e)
    {
      if (aCanvas.GetSelectedUnitCollection().Count == 1)
      {
        aProperty.SelectedObject = (aCanvas.GetSelectedUnitCollection()[0] as DrawItemBox).Info;
      }
      else if (aCanvas.GetSelectedUnitCollection().Count > 1)
      {
        var _InfoList = aCanvas.GetSelectedUnitCollection().Select(_Unit => (_Unit as DrawItemBox).Info);
        aProperty.SelectedObjects = _InfoList.ToArray();
      }
      else
      {
        aProperty.SelectedObject = null;
      }

      this._Loading = true;
      RefreshPaidTypePrice();
      this._Loading = false;
    }

    private void aProperty_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
    {
      aCanvas.InvalidateOptimized(false);
    }

    /// <summary>
    /// Closes only when SaveData returns true. _AskClose is cleared first so FormClosing does not
    /// ask again.
    /// </summary>
    private void aSave_Click(object sender, EventArgs e)
    {
      if (Common.ShowMessage("是否確定儲存？", EvlaViaCore.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
      {
        if (aCanvas.SaveData())
        {
          Common.ShowMessage("平面圖已儲存。", EvlaViaCore.General.Message.MessageType.Information);
          _AskClose = false;
          Close();
        }
        else
        {
          Common.ShowMessage("儲存時發生錯誤！。", EvlaViaCore.General.Message.MessageType.Error);
        }
      }
    }

    /// <summary>
    /// Layout is saved only when the close goes ahead; a cancelled close leaves the registry
    /// unchanged.
    /// </summary>
    private void FloorPlanForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (_AskClose)
      {
        if (Common.ShowMessage("是否確定離開？", EvlaViaCore.General.Message.MessageType.Question) != System.Windows.Forms.DialogResult.OK)
        {
          e.Cancel = true;
        }
      }

      if (!e.Cancel)
        this.SaveDockPanel();
    }

    /// <summary>
    /// In select-only mode, turns the cursor into a hand over a unit and shows a tooltip with its
    /// code, section area and price, and the latest flat lease's area and size1 rental. Design mode
    /// returns at once and leaves the tooltip and status bar unchanged.
    /// </summary>
    private void aCanvas_MouseMove(object sender, MouseEventArgs e)
    {
      if (this.aCanvas.Setting.CanvasMode == Mode.Design)
        return;

      var _Key = this.aCanvas.GetHitTest(new PointF(e.X, e.Y), true);
      if (string.IsNullOrEmpty(_Key))
      {
        this.aCanvas.DefaultCursor = System.Windows.Forms.Cursors.Default;
        this._TooltipLabel.Visible = false;
      }
      else
      {
        this.aCanvas.DefaultCursor = System.Windows.Forms.Cursors.Hand;

        string _Tooltip = "";
        if (this._SectionList != null && this._SectionList.ContainsKey(_Key))
        {
          if (!string.IsNullOrEmpty(this._SectionList[_Key].Area))
            _Tooltip += string.Format("大約面積: {0}", this._SectionList[_Key].Area) + "\r\n";
          _Tooltip += string.Format("價錢: {0:n2}", this._SectionList[_Key].Price) + "\r\n";
        }
        if (this._TooltipDataView != null)
        {
          // The key is inserted into the filter text unescaped. A match yields the newest lease
          // first because of the start-date sort set in LoadFlatData.
          this._TooltipDataView.RowFilter = string.Format("flat_code = '{0}'", _Key);
          if (this._TooltipDataView.Count > 0)
          {
            if (!string.IsNullOrEmpty(this._TooltipDataView[0]["flat_area"].ToString()))
              _Tooltip += string.Format("大約面積: {0}", this._TooltipDataView[0]["flat_area"]) + "\r\n";
            _Tooltip += string.Format("價錢: {0:n2}", this._TooltipDataView[0]["flat_rental_size1"]) + "\r\n";
          }
        }

        if (!string.IsNullOrEmpty(_Tooltip))
        {
          // The code line is added only when there is other content, so a unit with no section or
          // lease data shows no tooltip.
          _Tooltip = string.Format("編號: {0}", _Key) + "\r\n" + _Tooltip;

          if (this._LastPoint != e.Location)
          {
            this._LastPoint = e.Location;
            // The label goes 30 px right of the pointer and is centred vertically on it, then
            // clamped inside the parent. Example: a 180 px label in a 600 px parent with the
            // pointer at x 500 is placed at 530, ends at 710, and is pulled back to 420.
            var _Loc = new System.Drawing.Point(e.Location.X + 30, e.Location.Y - this._TooltipLabel.Height / 2);

            this._TooltipLabel.Text = _Tooltip;
            this._TooltipLabel.Location = _Loc;
            this._TooltipLabel.Visible = true;
            if (this._TooltipLabel.Left < 0) this._TooltipLabel.Left = 0;
            if (this._TooltipLabel.Top < 0) this._TooltipLabel.Top = 0;
            if (this._TooltipLabel.Right > this._TooltipLabel.Parent.Width) this._TooltipLabel.Left = this._TooltipLabel.Parent.Width - this._TooltipLabel.Width;
            if (this._TooltipLabel.Bottom > this._TooltipLabel.Parent.Height) this._TooltipLabel.Top = this._TooltipLabel.Parent.Height - this._TooltipLabel.Height;
          }
        }
        else
        {
          this._TooltipLabel.Visible = false;
        }
      }

      // The status bar is updated even when the tooltip is hidden, showing the unit code or "-".
      if (string.IsNullOrEmpty(_Key))
        aStatusTooltips.Text = "-";
      else
        aStatusTooltips.Text = string.Format("格內編號︰{0}", _Key);
    }

    /// <summary>
    /// Design mode ignores clicks. In select-only mode a click on a box highlights the unit and
    /// then opens a dialog: left-click opens the contract editor, Ctrl-left-click the change form,
    /// and right-click the status editor. _Loading stays set for the whole method, including while
    /// the dialogs run.
    /// </summary>
    private void aCanvas_ItemClicked(object sender, ItemClickedArgs e)
    {
      this._Loading = true;
      Action _Action = null;

      if (this.aCanvas.Setting.CanvasMode == Mode.Design)
      {
        this._Loading = false;
        return;
      }

      var _Box = e.Drawing as DrawItemBox;
      if (_Box != null)
      {
        // The canvas hit test gives the full unit key. The box's own hit test gives the section
        // item key, which is used only for boxes that have a database row.
        string _FullKey = aCanvas.GetHitTest(new PointF((float)e.Args.X, (float)e.Args.Y), true);
        long _SectionAutoID = -1;
        string _SectionItemKey = "";

        if (_Box.Info.Data != null)
        {
          _SectionAutoID = Convert.ToInt64(_Box.Info.Data["fls_auto_id"]);
          _SectionItemKey = _Box.Info.GetHitTest(new PointF((float)e.Args.X, (float)e.Args.Y), true);
        }

        // For boxes with sub-columns that do not allow selecting the main key caption, a click on
        // a main-key cell does nothing. The box key and the one character after it are stripped
        // before the check, so with a one-character box key the first two characters are dropped.
        if (!string.IsNullOrEmpty(_Box.Info.SubColumnList) && _Box.Info.AllowSubKeyCaptionSelected == false)
        {
          string _KeyCaptionLeft = _FullKey;
          if (!string.IsNullOrEmpty(_Box.Info.Key))
          {
            _KeyCaptionLeft = _FullKey.Substring(_Box.Info.Key.Length + 1);
          }

          if (_Box.Info.IsMainKey(_KeyCaptionLeft))
          {
            this._Loading = false;
            return;
          }
        }

        DataRow _FlatData = null;
        long _FlatAutoID = -1;

        // The highlight is set before any dialog opens, so the calendar and canvas already show
        // the clicked unit.
        aCanvas.LastHighlightBox = _Box;
        aCanvas.LastHighlightKey = _FullKey;
        aCanvas.InvalidateOptimized(false);

        if (e.Args.Button == MouseButtons.Left)
        {
          // _FlatAutoID stays -1 when the unit has no lease row, which the contract editor
          // receives as is.
          if (_Box.Info.KeyDataRowList.ContainsKey(_FullKey))
          {
            _FlatData = _Box.Info.KeyDataRowList[_FullKey];
            _FlatAutoID = Convert.ToInt64(_FlatData["_auto_id"]);
          }

          if (ModifierKeys.HasFlag(Keys.Control))
          {
            // Left-click work is stored in _Action and run only after the repaint and calendar
            // refresh below, so the highlight is drawn before the modal dialog takes over.
            _Action = () =>
            {
              bool _Result = Master.FloorPlanChangeForm.ShowForm(_SectionAutoID, _SectionItemKey);
              if (_Result == true)
              {
                this.Cursor = Cursors.WaitCursor;
                InitFloorPlan();
                this.Cursor = Cursors.Default;
              }
            };
          }
          else
          {
            // After a saved contract edit, the canvas flat data, this form's DataViews and the
            // calendar are all reloaded, so the new lease shows in every view.
            _Action = () =>
            {
              bool _Result = Master.FloorPlanContractEdit.ShowEditForm(aCanvas.CurrentAutoID, _FullKey, _FlatAutoID, aCanvas.CurrentDateTime, _SectionAutoID, true, false, false, false);
              if (_Result == true)
              {
                aCanvas.RefreshFlatData();
                aCanvas.InvalidateOptimized(false);
                LoadFlatData();
                RefreshCalendar();
              }
            };
          }
        }
        else if (e.Args.Button == MouseButtons.Right)
        {
          // Right-click opens the status editor at once. After a change, the statuses are reloaded
          // before the flat data so that the canvas repaints with the new status colours.
          bool _StatusResult = Master.StatusDetailsEdit.ShowStatus(_FullKey, StatusType.FloorPlan);
          if (_StatusResult == true)
          {
            aCanvas.LoadStatus();
            aCanvas.RefreshFlatData();
            aCanvas.InvalidateOptimized(false);
            LoadFlatData();
            RefreshCalendar();
          }
        }
      }
      else
      {
        // A click outside any box clears the highlight, which leaves the calendar with no rented
        // days coloured.
        aCanvas.LastHighlightBox = null;
        aCanvas.LastHighlightKey = "";
      }
      aCanvas.InvalidateOptimized(false);
      RefreshCalendar();

      if (_Action != null)
      {
        _Action();
      }

      this._Loading = false;
    }

    /// <summary>
    /// Every control in aRentPanel is a KeyNumberInput created by InitRentInfo; this sets all of
    /// their prices and deposits to 0.
    /// </summary>
    public void ClearPaidTypePrice()
    {
      foreach (KeyNumberInput _Item in aRentPanel.Controls)
      {
        _Item.Price = 0;
        _Item.Deposit = 0;
      }
    }

    /// <summary>
    /// Fills the rent inputs from the first selected box. A pay type missing from its PaidTypePrice
    /// shows 0. ExtraInfo is created when null so that the area text can be read and later written.
    /// </summary>
    public void RefreshPaidTypePrice()
    {
      if (aCanvas.GetSelectedUnitCollection().Count > 0)
      {
        var _Item = aCanvas.GetSelectedUnitCollection()[0] as DrawItemBox;
        foreach (KeyNumberInput _Input in aRentPanel.Controls)
        {
          if (_Item.Info.PaidTypePrice.ContainsKey(_Input.AutoID))
          {
            _Input.Price = _Item.Info.PaidTypePrice[_Input.AutoID].Price;
            _Input.Deposit = _Item.Info.PaidTypePrice[_Input.AutoID].Deposit;
          }
          else
          {
            _Input.Price = 0;
            _Input.Deposit = 0;
          }
        }

        if (_Item.Info.ExtraInfo == null)
          _Item.Info.ExtraInfo = new DrawItemBox.BoxExtraInfo();
        aArea.Text = _Item.Info.ExtraInfo.Area;
      }
      else
      {
        ClearPaidTypePrice();
      }
    }

    /// <summary>
    /// Reloads canvas data for the current plan at the date picker's value; this form's flat and
    /// expense DataViews are not reloaded here.
    /// </summary>
    public void RefreshData()
    {
      aCanvas.LoadFlatData(aCanvas.CurrentAutoID, aDate.Value);
      aCanvas.InvalidateOptimized(false);
    }

    private void aSearch_Click(object sender, EventArgs e)
    {
      RefreshData();
    }

    private void aDate_ValueChanged(object sender, EventArgs e)
    {
      RefreshData();
    }

    /// <summary>
    /// Moves the calendar back one month; the month and caption refresh through RefreshCalendar.
    /// </summary>
    private void aPreviewMonth_Click(object sender, EventArgs e)
    {
      aCalendar.Date = aCalendar.Date.AddMonths(-1);
      RefreshCalendar();
      aCalendar.Focus();
    }

    private void aNextMonth_Click(object sender, EventArgs e)
    {
      aCalendar.Date = aCalendar.Date.AddMonths(1);
      RefreshCalendar();
      aCalendar.Focus();
    }

    /// <summary>
    /// Jumps the calendar back to today's month.
    /// </summary>
    private void aMonthCaption_Click(object sender, EventArgs e)
    {
      aCalendar.Date = DateTime.Today;
      RefreshCalendar();
      aCalendar.Focus();
    }

    private void aCalendar_OnAfterCellDraw(object sender, EventCalendar.DrawInfoArgs e)
    {
      if (aCanvas.LastHighlightBox != null)
      {
      }
    }

    /// <summary>
    /// For the highlighted unit, a day is painted in the rent colour when a lease for that code
    /// covers it. It is painted over in the paid colour when an invoiced expense for the first
    /// matching lease also covers it. The day is formatted yyyy/MM/dd and compared against the
    /// start and end columns inside the filter text.
    /// </summary>
    private void aCalendar_OnBeforeCellDraw(object sender, EventCalendar.DrawInfoArgs e)
    {
      if (aCanvas.LastHighlightBox != null)
      {
        if (!string.IsNullOrEmpty(aCanvas.LastHighlightKey))
        {
          _AllFlatDataView.RowFilter = string.Format("flat_code = '{1}' and '{0}' >= flat_startdate and '{0}' <= flat_enddate",
            e.Date.ToString("yyyy/MM/dd"), aCanvas.LastHighlightKey);
          if (_AllFlatDataView.Count > 0)
          {
            e.G.FillRectangle(new SolidBrush(this._RentColor), e.Area);

            long _FlatID = Convert.ToInt64(_AllFlatDataView[0]["_auto_id"]);
            _AllFloorPlanExpenseDataView.RowFilter = string.Format("flx_flat_auto_id = {1} and '{0}' >= flx_datetime and '{0}' <= flx_enddatetime",
              e.Date.ToString("yyyy/MM/dd"), _FlatID);
            if (_AllFloorPlanExpenseDataView.Count > 0)
            {
              e.G.FillRectangle(new SolidBrush(this._PaidRentColor), e.Area);
            }
          }
        }
      }
    }

    #region DrawVisible

    /// <summary>
    /// Moves each selected box to the next larger size step, using width for vertical boxes and
    /// height for horizontal ones. Example: a height of 75 becomes 80. At 500 or more no step is
    /// larger, so the size stays as it is.
    /// </summary>
    private void aSizeAdd_Click(object sender, EventArgs e)
    {
      (aCanvas.GetSelectedUnitCollection() as List<Drawing>).ForEach(_Unit =>
      {
        var _Box = _Unit as DrawItemBox;

        foreach (int _Size in this._SizeList)
        {
          if (_Box.Info.IsVertical == true)
          {
            if (_Box.CanvasSize.Width < _Size)
            {
              _Box.CanvasSize = new SizeF(_Size, _Box.CanvasSize.Height);
              break;
            }
          }
          else
          {
            if (_Box.CanvasSize.Height < _Size)
            {
              _Box.CanvasSize = new SizeF(_Box.CanvasSize.Width, _Size);
              break;
            }
          }
        }
      });

      this.aCanvas.RefreshSelectedArea();
      this.aCanvas.InvalidateOptimized(false);
    }

    /// <summary>
    /// Walks the steps from largest to smallest to find the next smaller one. Example: a height of
    /// 75 becomes 70. At 50 or below the size stays as it is. The reversed copy is rebuilt for each
    /// unit.
    /// </summary>
    private void aSizeDelete_Click(object sender, EventArgs e)
    {
      (aCanvas.GetSelectedUnitCollection() as List<Drawing>).ForEach(_Unit =>
      {
        var _Box = _Unit as DrawItemBox;

        int[] _ReverseSizeList = new int[this._SizeList.Count];
        this._SizeList.CopyTo(_ReverseSizeList);
        Array.Reverse(_ReverseSizeList);

        foreach (int _Size in _ReverseSizeList)
        {
          if (_Box.Info.IsVertical == true)
          {
            if (_Box.CanvasSize.Width > _Size)
            {
              _Box.CanvasSize = new SizeF(_Size, _Box.CanvasSize.Height);
              break;
            }
          }
          else
          {
            if (_Box.CanvasSize.Height > _Size)
            {
              _Box.CanvasSize = new SizeF(_Box.CanvasSize.Width, _Size);
              break;
            }
          }
        }
      });

      this.aCanvas.RefreshSelectedArea();
      this.aCanvas.InvalidateOptimized(false);
    }

    #endregion
    #endregion

    /// <summary>
    /// Ignored while the code itself is binding or setting the combo.
    /// </summary>
    private void aFloorPlan_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this._Loading == true) return;
      InitFloorPlan();
    }

    /// <summary>
    /// Re-runs Init with the combo's caption and id and the picker date at midnight, then clears
    /// the highlight because the old unit key belongs to the previous plan.
    /// </summary>
    public void InitFloorPlan()
    {
      this.Init(this.aFloorPlan.Text, Common.GetComboID(this.aFloorPlan, -1), this.aDate.Value.Date);
      this.aCanvas.LastHighlightBox = null;
      this.aCanvas.LastHighlightKey = "";
      this.RefreshCalendar();
    }

    /// <summary>
    /// Creates one input per pay type. AutoIDs 1, 2 and 3 are the keys used in each box's
    /// PaidTypePrice, and the Excel import writes monthly prices under key 2.
    /// </summary>
    public void InitRentInfo()
    {
      var _DailyInput = new KeyNumberInput()
      {
        AutoID = 1,
        Caption = Common.GetPaidTypeCaption(PaidType.Daily),
        Price = 0,
        Deposit = 0,
        Dock = DockStyle.Top
      };

      var _MonthlyInput = new KeyNumberInput()
      {
        AutoID = 2,
        Caption = Common.GetPaidTypeCaption(PaidType.Monthly),
        Price = 0,
        Deposit = 0,
        Dock = DockStyle.Top
      };

      var _YearlyInput = new KeyNumberInput()
      {
        AutoID = 3,
        Caption = Common.GetPaidTypeCaption(PaidType.Yearly),
        Price = 0,
        Deposit = 0,
        Dock = DockStyle.Top
      };
      
      _DailyInput.OnValueChange += new EventHandler(this.OnInputOnValueChange);
      _MonthlyInput.OnValueChange += new EventHandler(this.OnInputOnValueChange);
      _YearlyInput.OnValueChange += new EventHandler(this.OnInputOnValueChange);

      this.aRentPanel.Controls.Add(_DailyInput);
      this.aRentPanel.Controls.Add(_MonthlyInput);
      this.aRentPanel.Controls.Add(_YearlyInput);

      // Docked-top controls are laid out from the back of the z-order. Sending Monthly and then
      // Daily to the back stacks them Daily, Monthly, Yearly from the top.
      _MonthlyInput.SendToBack();
      _DailyInput.SendToBack();
    }

    /// <summary>
    /// Any edit copies all three inputs' price and deposit to every selected box, overwriting each
    /// box's entries for keys 1 to 3.
    /// </summary>
    private void OnInputOnValueChange(object sender, EventArgs e)
    {
      if (this._Loading == true)
        return;

      if (aCanvas.GetSelectedUnitCollection().Count > 0)
      {
        aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
        {
          foreach (KeyNumberInput _Input in aRentPanel.Controls)
          {
            var _Item = _Unit as DrawItemBox;
            _Item.Info.PaidTypePrice[_Input.AutoID] = new DrawItemBox.BoxInfoPrice() { Price = _Input.Price, Deposit = _Input.Deposit };
          }
        });
      }
    }

    private void aRentDockPanel_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Creates fresh boxes with an empty key that copy the column lists, colours, orientation,
    /// sub-key flag and size. Prices, extra info, location and the database row are not copied, so
    /// the copies save as new sections.
    /// </summary>
    private void aCopy_Click(object sender, EventArgs e)
    {
      if (aCanvas.GetSelectedUnitCollection().Count > 0)
      {
        var _NewItemList = new List<DrawItemBox>();

        aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
        {
          var _Item = _Unit as DrawItemBox;
          var _NewItem = new DrawItemBox();
          _NewItem.Info = new DrawItemBox.BoxInfo();
          _NewItem.Info.Key = "";
          _NewItem.Info.BaseColumnList = _Item.Info.BaseColumnList;
          _NewItem.Info.SubColumnList = _Item.Info.SubColumnList;
          _NewItem.Info.ForeColor = _Item.Info.ForeColor;
          _NewItem.Info.BackColor = _Item.Info.BackColor;
          _NewItem.Info.IsVertical = _Item.Info.IsVertical;
          _NewItem.Info.AllowSubKeyCaptionSelected = _Item.Info.AllowSubKeyCaptionSelected;
          _NewItem.CanvasSize = _Item.CanvasSize;
          _NewItemList.Add(_NewItem);
        });

        _NewItemList.ForEach(_Unit =>
        {
          aCanvas.AddUnit(_Unit, true, false);
        });

        aCanvas.UpdateUnitMainHeaderColor();
        aCanvas.InvalidateOptimized(false);
      }
    }

    private void aImport_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog _Dialog = new OpenFileDialog())
      {
        _Dialog.Filter = "Floor Plan File (*.flr)|*.flr";
        _Dialog.CheckFileExists = true;

        if (_Dialog.ShowDialog() == DialogResult.OK)
        {
          aCanvas.ImportFrom(_Dialog.FileName);
        }
      }
    }

    /// <summary>
    /// The save dialog has already confirmed any overwrite, so an existing file is deleted before
    /// ExportTo writes it.
    /// </summary>
    private void aExport_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog _Save = new SaveFileDialog())
      {
        _Save.Filter = "Floor Plan File (*.flr)|*.flr";
        _Save.OverwritePrompt = true;

        if (_Save.ShowDialog() == DialogResult.OK)
        {
          if (File.Exists(_Save.FileName))
          {
            File.Delete(_Save.FileName);
          }

          aCanvas.ExportTo(_Save.FileName);
        }
      }
    }

    /// <summary>
    /// Setting DialogResult closes a modal form; FormClosing still asks for confirmation when
    /// _AskClose is set.
    /// </summary>
    private void aClose_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Writes the area text into the ExtraInfo of every selected box, not just the first one shown.
    /// </summary>
    private void OnExtraInfoChanged(object sender, EventArgs e)
    {
      if (this._Loading == true)
        return;

      if (aCanvas.GetSelectedUnitCollection().Count > 0)
      {
        aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
        {
          var _Item = _Unit as DrawItemBox;
          _Item.Info.ExtraInfo.Area = this.aArea.Text;
        });
      }
    }

    /// <summary>
    /// The first box in selection order is the anchor, and every other selected box moves to match
    /// its edge. Only one flag is honoured, checked in the order left, top, right, bottom. Example
    /// for right: anchor right edge 400, item width 100, so item x becomes 300.
    /// </summary>
    public void AlignCells(bool pAlignLeft, bool pAlignRight, bool pAlignTop, bool pAlignBottom)
    {
      if (this._Loading == true)
        return;

      if (aCanvas.GetSelectedUnitCollection().Count > 0)
      {
        bool _IsFirst = true;
        DrawItemBox _FirstBox = null;
        aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
        {
          var _Item = _Unit as DrawItemBox;
          if (_IsFirst == true)
          {
            _FirstBox = _Item;
            _IsFirst = false;
          }
          else
          {
            if (_FirstBox != null)
            {
              if (pAlignLeft == true)
                _Item.CanvasLocation = new PointF(_FirstBox.CanvasArea.X, _Item.CanvasArea.Y);
              else if (pAlignTop == true)
                _Item.CanvasLocation = new PointF(_Item.CanvasArea.X, _FirstBox.CanvasArea.Y);
              else if (pAlignRight == true)
                _Item.CanvasLocation = new PointF(_FirstBox.CanvasArea.Right - _Item.CanvasArea.Width, _Item.CanvasArea.Y);
              else if (pAlignBottom == true)
                _Item.CanvasLocation = new PointF(_Item.CanvasArea.X, _FirstBox.CanvasArea.Bottom - _Item.CanvasArea.Height);
            }
          }
        });
      }

      this.aCanvas.RefreshSelectedArea();
      this.aCanvas.InvalidateOptimized(false);
    }

    /// <summary>
    /// Shifts every selected box by the offset and then refreshes the selection frame.
    /// </summary>
    public void MoveCells(PointF pOffset)
    {
      if (this._Loading == true)
        return;

      if (aCanvas.GetSelectedUnitCollection().Count > 0)
      {
        aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
        {
          var _Item = _Unit as DrawItemBox;
          _Item.CanvasLocation = new PointF(_Item.CanvasLocation.X + pOffset.X, _Item.CanvasLocation.Y + pOffset.Y);
        });
      }

      this.aCanvas.RefreshSelectedArea();
      this.aCanvas.InvalidateOptimized(false);
    }

    /// <summary>
    /// Each move button shifts the selection 5 canvas units; the four align buttons map to one
    /// AlignCells flag each.
    /// </summary>
    private void OnCellButtonClicked(object sender, EventArgs e)
    {
      float _MoveDistance = 5;
      if (sender == aMoveLeft)
      {
        MoveCells(new PointF(_MoveDistance * -1, 0));
      }
      else if (sender == aMoveRight)
      {
        MoveCells(new PointF(_MoveDistance * 1, 0));
      }
      else if (sender == aMoveUp)
      {
        MoveCells(new PointF(0, _MoveDistance * -1));
      }
      else if (sender == aMoveDown)
      {
        MoveCells(new PointF(0, _MoveDistance * 1));
      }
      else if (sender == aAlignLeft)
      {
        AlignCells(true, false, false, false);
      }
      else if (sender == aAlignRight)
      {
        AlignCells(false, true, false, false);
      }
      else if (sender == aAlignTop)
      {
        AlignCells(false, false, true, false);
      }
      else if (sender == aAlignDown)
      {
        AlignCells(false, false, false, true);
      }
    }

    /// <summary>
    /// Lays out one box per worksheet row in a grid. Row 0 is skipped. Column A supplies the code
    /// used as the base column list, column B the area, and column C the monthly price.
    /// </summary>
    private void aImportExcel_Click(object sender, EventArgs e)
    {
      int _Space = 20;
      int _StartX = 10;
      int _StartY = 10;
      // Each box is the entered size plus 20, but it is placed at a step equal to the entered
      // size. Example: width 50 with a count of 10 makes 70-wide boxes at x 10, 60, 110 and so on;
      // after ten boxes x returns to 10 and y grows by the height input.
      int _BoxWidth = (int)this.aAreaWidth.GetValue() + _Space;
      int _BoxHeight = (int)this.aAreaHeight.GetValue() + _Space;
      int _ItemCount = (int)this.aAreaCount.GetValue();

      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Filter = "Excel Files (*.xls,*.xlsx)|*.xls;*.xlsx|All Files (*.*)|*.*";
      DialogResult result = dialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        var spreadSheet = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
        try
        {
          // Only the first worksheet is read. A count of 0 makes the modulo below throw, and the
          // catch reports that error like any load failure.
          if (spreadSheet.LoadDocument(dialog.FileName))
          {
            var sheet = spreadSheet.Document.Worksheets[0];
            int i = 0;
            for (int row = 1; row <= sheet.Rows.LastUsedIndex; row++)
            {
              string _Code = GetCellString(sheet.Cells[row, 0], "");
              string _Area = GetCellString(sheet.Cells[row, 1], "");
              decimal _Rental = GetCellDecimal(sheet.Cells[row, 2], 0M);

              var _Item = new DrawItemBox();
              _Item.Info = new DrawItemBox.BoxInfo();
              _Item.Info.PaidTypePrice[2] = new DrawItemBox.BoxInfoPrice() { Price = _Rental, Deposit = 0 };
              _Item.Info.ExtraInfo.Area = _Area;
              _Item.Info.BaseColumnList = _Code;
              _Item.CanvasLocation = new PointF(_StartX, _StartY);
              _Item.CanvasSize = new SizeF(_BoxWidth, _BoxHeight);

              aCanvas.AddUnit(_Item, false, false);

              _StartX += _BoxWidth - _Space;
              ++i;
              if (i % _ItemCount == 0)
              {
                _StartX = 10;
                _StartY += _BoxHeight - _Space;
              }
            }
            aCanvas.UpdateUnitMainHeaderColor();
            aCanvas.InvalidateOptimized(false);
          }
        }
        catch (Exception ex)
        {
          Common.ShowMessage("Fail to open!\r\n" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
        }
      }
    }

    /// <summary>
    /// Draws at a fixed 200 x 50 block size from (10, 10), whatever the bitmap's size; blocks that
    /// fall outside the bitmap are clipped.
    /// </summary>
    public static Bitmap GetStatusImage(int pWidth, int pHeight)
    {
      Bitmap _Bitmap = new Bitmap(pWidth, pHeight);
      Graphics _Graphics = Graphics.FromImage(_Bitmap);

      DrawStatus(_Graphics, new PointF(10, 10), Common.GetFont(12, FontStyle.Regular), 200, 50);

      return _Bitmap;
    }

    /// <summary>
    /// Draws each Status row as a filled box with a border and a centred name, stacked vertically
    /// with a 20 px gap. Example: a height of 50 starting at y 10 gives boxes at 10, 80 and 150.
    /// Missing colours fall back to black text on white.
    /// </summary>
    public static void DrawStatus(Graphics e, PointF pStartPoint, Font pTextFont, float pWidth, float pHeight)
    {
      e.SmoothingMode = SmoothingMode.HighQuality;
      e.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

      float _StartX = pStartPoint.X;
      float _StartY = pStartPoint.Y;

      var _Format = new StringFormat();
      _Format.Alignment = StringAlignment.Center;
      _Format.LineAlignment = StringAlignment.Center;

      DataTable _Dt = Common.DBController.Fill("select * from Status order by stat_index, stat_name");
      foreach (DataRow _Row in _Dt.Rows)
      {
        string _Name = memdb.main.GetValue(_Row, "stat_name", "").ToString();
        Color _Fore = Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "stat_forecolor", Color.Black.ToArgb())));
        Color _Back = Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "stat_backcolor", System.Drawing.Color.White.ToArgb())));

        var _Area = new RectangleF(_StartX, _StartY, pWidth, pHeight);
        e.FillRectangle(new SolidBrush(_Back), _Area);
        e.DrawRectangle(new System.Drawing.Pen(_Fore, 1), _Area.X, _Area.Y, _Area.Width, _Area.Height);
        e.DrawString(_Name, pTextFont, new SolidBrush(_Fore), _Area, _Format);
        _StartY += _Area.Height + 20;
      }
    }

    private void aLegendDockPanel_DockChanged(object sender, EventArgs e)
    {

    }

    private void aLegendDockPanel_SizeChanged(object sender, EventArgs e)
    {

    }

    private void FloorPlanForm_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The snapshot stream is rewound to 0 because the earlier save left its position at the end; a
    /// failed restore is shown as an error message.
    /// </summary>
    public void ResetDockPanel()
    {
      try
      {
        this._OriginalLayout.Position = 0;
        this.aDockManager.RestoreLayoutFromStream(_OriginalLayout);
      }
      catch (Exception ex)
      {
        Common.ShowMessage(ex.Message, EvlaViaCore.General.Message.MessageType.Error);
      }
    }

    /// <summary>
    /// The snapshot is taken first so that Reset returns to the designer layout rather than the
    /// user's saved one. In design mode no saved layout is restored and the reset button is hidden.
    /// </summary>
    public void LoadDockPanel()
    {
      try
      {
        this.aDockManager.SaveLayoutToStream(this._OriginalLayout);

        if (aCanvas.Setting.CanvasMode != Mode.Design)
        {
          string _Path = Common.GetRegisterPath("Floorplan", "docking");
          this.aDockManager.RestoreLayoutFromRegistry(_Path);
        }
        else
        {
          this._ResetPanelButton.Visible = false;
        }
      }
      catch (Exception ex)
      {
        Common.ShowMessage(ex.Message, EvlaViaCore.General.Message.MessageType.Error);
      }
    }

    /// <summary>
    /// Only select-only layouts are persisted, which matches LoadDockPanel restoring only outside
    /// design mode.
    /// </summary>
    public void SaveDockPanel()
    {
      if (aCanvas.Setting.CanvasMode != Mode.Design)
      {
        string _Path = Common.GetRegisterPath("Floorplan", "docking");
        this.aDockManager.SaveLayoutToRegistry(_Path);
      }
    }

    #region info methods

    /// <summary>
    /// Returns the cell value's text, or the default when Value is null.
    /// </summary>
    internal static string GetCellString(DevExpress.Spreadsheet.Cell pCell, string pDefault)
    {
      if (pCell.Value != null) return pCell.Value.ToString(); else return pDefault;
    }

    /// <summary>
    /// Reads the numeric form of the cell value and converts it to decimal, or returns the default
    /// when Value is null.
    /// </summary>
    internal static decimal GetCellDecimal(DevExpress.Spreadsheet.Cell pCell, decimal pDefault)
    {
      if (pCell.Value != null) return Convert.ToDecimal(pCell.Value.NumericValue); else return pDefault;
    }

    internal static DateTime GetCellDateTime(DevExpress.Spreadsheet.Cell pCell, DateTime pDefault)
    {
      if (pCell.Value != null) return pCell.Value.DateTimeValue; else return pDefault;
    }

    #endregion
  }
}
