/*
 * Builds the application's main menu window. The constructor first composes the window title and
 * the Title header from product, licence, company, login user and database details. It then reads
 * the first enabled floor plan once and registers one menu button per function, each gated by a
 * permission key and sometimes by the data level. The window's shortcut keys map F1–F9 and Escape
 * to these buttons, and every attempt to close the window is routed through a confirmation prompt.
 */
#pragma warning disable 1591

using System;
using memdb.controls;

namespace rental
{
    public class MainMenu : memdb.controls.menuform
    {
        private System.Windows.Forms.Form _EventForm = null;
        /// <summary>
        /// Designer container released in Dispose; InitializeComponent creates no components, so it
        /// stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MainMenu()
        {
            components = null;
            // Must run before the header block: it sets Text to "MainMenu" and wires FormClosing,
            // and the lines below then overwrite Text entirely.
            InitializeComponent();
            #region Header Details
            this.Text = Common.GetCurrentFileInfo().ProductName;
            EvlaViaCore.Database.DatabaseInfo iInfo = Common.GetDatabaseInfo();
            // Title precedence: the licence company is applied first, and a non-empty company full
            // name then overrides it; if both are empty, Title keeps whatever the base form
            // already had.
            if (!string.IsNullOrEmpty(EvlaVia.lic.Licence.Company)) Title = EvlaVia.lic.Licence.Company;
            if (!string.IsNullOrEmpty(rental.Menu.CompanyDBMenuForm.CompanyFullName))
            {
                Title = rental.Menu.CompanyDBMenuForm.CompanyFullName;
            }
            if (Common.LoginUser != null) this.Text += " - " + Common.LoginUser.Name;
            // Type is a string compared with the enum name "Server"; any other value, including
            // null, falls to the " - Database" suffix.
            if (iInfo.Type == EvlaViaCore.Database.DatabaseType.Server.ToString()) this.Text += " - Server";
            else
                this.Text += " - Database";
            if (!string.IsNullOrEmpty(iInfo.Database)) this.Text += " - " + iInfo.Database;
            this.Text += " - v" + Common.GetVersion();
            this.Text += Common.GetServerType();
            #endregion

            // Defaults used when no enabled floor plan exists: the form is then opened with id -1
            // and an empty caption.
            long _FloorPlanAutoID = -1;
            string _FloorPlanCaption = "";
            // Ordering by flr_index then flr_caption makes row 0 the lowest-index enabled plan,
            // with the caption as tie-breaker.
            System.Data.DataTable iDetailTable = Common.DBController.Fill("select * from FloorPlan where flr_enabled = 1 order by flr_index, flr_caption");
            if (iDetailTable.Rows.Count > 0)
            {
                _FloorPlanAutoID = Convert.ToInt64(iDetailTable.Rows[0]["_auto_id"]);
                _FloorPlanCaption = iDetailTable.Rows[0]["flr_caption"].ToString();
            }
            // Captures the id and caption read once at construction, so plans enabled or reordered
            // later are only picked up by a new MainMenu. The start date comes from the database
            // server, not the local clock, and the using block disposes the dialog after
            // ShowDialog returns.
            Action _ShowFloorPlan = () =>
                {
                    using (FloorPlan.FloorPlanForm iForm = new FloorPlan.FloorPlanForm())
                    {
                        DateTime iStartDate = Common.DBController.GetSystemDateTime().Date;
                        iForm.Init(_FloorPlanCaption, _FloorPlanAutoID, iStartDate);
                        iForm.ShowSelectOnly();
                        iForm.ShowFloorPlanList(true);
                        iForm.Text = "租約平面圖";
                        iForm.ShowDialog();
                    }
                };
            // Each AddButton call passes a caption, an icon name, a shortcut key, a click handler
            // and, last, the enabled flag returned by Common.CheckUserKey for that button's
            // permission key.
            AddButton("租約平面圖", "card", System.Windows.Forms.Keys.F1, 1, (sender, e) =>
                {
                    _ShowFloorPlan();
                }, null, Common.CheckUserKey("showfloorplan-menu"));
            AddButton("迷你倉", "card", System.Windows.Forms.Keys.F2, 1, (sender, e) =>
                {
                    new rental.Menu.FlatMenuForm().ShowForm(this, "迷你倉", "1");
                }, null, Common.CheckUserKey("flat-menu"));
            AddButton("合約管理", "card", System.Windows.Forms.Keys.F3, 1, (sender, e) =>
                {
                    Master.FloorPlanContractEdit.OnShowListing(this, null, EventType.Flat);
                }, null, Common.CheckUserKey("contract-menu"));
            // Shown only at data level 140 or above; the same threshold decides the spacer count
            // before the exit button.
            if (Common.GetDataLevel() >= 140) AddButton("迷你倉列表", "card", System.Windows.Forms.Keys.F4, 1, (sender, e) =>
                {
                    Master.FloorPlanEdit.ShowDetailsListing("迷你倉列表", -1);
                }, null, Common.CheckUserKey("floorplan-details-menu"));
            AddButton("客戶資料", "setup", System.Windows.Forms.Keys.F5, 1, (sender, e) =>
            {
                Master.CustomerEdit.OnShowListing(((button)sender).Caption, false);
            }, null, Common.CheckUserKey("setup-customer"));
            // EventType.Flat lower-cased gives "flat", so the payment button checks the permission
            // key "flat-group-2-pay-menu".
            string iType = EventType.Flat.ToString().ToLower();
            string iKey = iType + "-group-2";
            AddButton("繳款", "money", System.Windows.Forms.Keys.F6, 1, (sender, e) =>
                {
                    Master.InvoiceEdit.ShowEditForm(null, 2L
                        , -1, EventType.Flat);
                }, null, Common.CheckUserKey(iKey + "-pay-menu"));
            AddButton("優惠及收費", "setup", System.Windows.Forms.Keys.F7, 1, (sender, e) =>
            {
                Master.ProductEdit.OnShowListing(sender, e);
            }, null, Common.CheckUserKey("setup-product"));
            AddButton("事件日曆", "card", System.Windows.Forms.Keys.None, 1, (sender, e) =>
                {
                    General.EventCalendar.OnShowForm(sender, e);
                }, null, Common.CheckUserKey("event-menu"));
            AddButton("報表", "design", System.Windows.Forms.Keys.F8, 1
                , (sender, e) =>
                {
                    new rental.Menu.ReportMenuForm().ShowForm(this, "報表", "4");
                }, null, Common.CheckUserKey("report"));
            AddButton("匯出及電郵", "design", System.Windows.Forms.Keys.None, 1
                , (sender, e) =>
                {
                    General.ExportReportForm iForm = new General.ExportReportForm();
                    iForm.ShowDialog();
                }, null, Common.CheckUserKey("export-email"));
            AddButton("系統設定", "master", System.Windows.Forms.Keys.F9, 1
                , (sender, e) =>
                {
                    new rental.Menu.SystemSetupForm().ShowForm(this, "系統設定", "4");
                }, null, Common.CheckUserKey("setup"));
            AddButton("會計", "money", System.Windows.Forms.Keys.None, 1, (sender, e) =>
                {
                    new rental.Menu.AccountMenuForm().ShowForm(this, "會計", "5");
                }, null, Common.CheckUserKey("acc-menu"));
            AddButton("車輛", "card", System.Windows.Forms.Keys.None, 1, (sender, e) =>
                {
                    new rental.Menu.CarMenuForm().ShowForm(this, "車輛", "6");
                }, null, Common.CheckUserKey("car-menu"));
            // With the gated list button there are 13 function buttons plus one spacer, and
            // without it 12 plus two, so the exit button follows the same number of slots either
            // way.
            if (Common.GetDataLevel() >= 140) AddButtonSpace(1);
            else AddButtonSpace(2);
            // Always enabled; Close still passes through MainMenu_FormClosing, so the exit button
            // is also subject to the confirmation prompt.
            AddButton("退出", "cancel", System.Windows.Forms.Keys.Escape, 1, (sender, e) =>
            {
                Close();
            }, null, true);
            // Called once after all buttons and spacers are registered.
            RefreshButton();
        }

        /// <summary>
        /// Handles every close path, including the exit button and the window's close box. Only an
        /// OK answer lets the close proceed; any other result sets e.Cancel.
        /// </summary>
        private void MainMenu_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (Common.ShowMessage("是否確定離開？", EvlaViaCore.General.Message.MessageType.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
            }
            else
            {
                e.Cancel = true;
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 371);
            this.Name = "MainMenu";
            this.Text = "MainMenu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainMenu_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
