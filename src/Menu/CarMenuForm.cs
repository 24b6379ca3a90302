/*
 * Builds the car menu. The constructor reads every AccountGroup row in _auto_id order but turns
 * only the groups with _auto_id 1 and 2 into buttons, and each opens a GroupItemMenuForm for that
 * group with EventType.Car. It then adds fixed buttons for the car listing, two pivot reports, fee
 * generation, event listing and exit, and calls RefreshButton last. Every button except exit
 * passes Common.CheckUserKey for its key as the last AddButton argument.
 */
using System;

using System.Windows.Forms;
using System.Data;
using memdb;
using memdb.controls;

namespace rental.Menu
{
    public class CarMenuForm : menuform
    {
        private System.ComponentModel.IContainer components = null;

        public CarMenuForm()
        {
            this.InitializeComponent();

            DataTable _Table = Common.DBController.Fill("select * from [AccountGroup] order by _auto_id");

            // _Index sets both the function key and the menu position, and it rises only when a
            // button is added. Groups 1 and 2 therefore get F2 and F3 and positions 1 and 2, clear
            // of the fixed F5 to F7 buttons.
            int _Index = 2;
            foreach (DataRow _DataRow in _Table.Rows)
            {
                long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                string _Name = _DataRow["grp_name"].ToString();
				// The caption comes from Common.GetGroupCaption for the car event type and
				// replaces the grp_name just read.
				_Name = Common.GetGroupCaption(_AutoID, EventType.Car);

				if (_AutoID == 1 || _AutoID == 2)
				{

					Keys _Keys = Keys.None;
					// F2 and F3 are valid Keys names; if a parse did fail, _Keys would be left as
					// Keys.None.
					Enum.TryParse("F" + _Index.ToString(), out _Keys);
					int _Count = _Index - 1;
					// _AutoID, _Name and _Count are declared inside the loop, so each handler
					// captures its own group's values. The permission key takes a form such as
					// car-group-1.
					this.AddButton(_Name, "money", _Keys, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
					{
						GroupItemMenuForm _MenuForm = new GroupItemMenuForm();
						_MenuForm.GroupAutoID = _AutoID;
						_MenuForm.Type = EventType.Car;
						_MenuForm.LoadButtion(_Name);
						// The child path appends the position to this menu's PathCaption, so a
						// parent path P becomes P.1 for the first group button.
						_MenuForm.ShowForm(this, Common.GetEventCaption(_MenuForm.Type) + " - " + _Name, this.PathCaption + "." + _Count.ToString());
					}), null, Common.CheckUserKey(EventType.Car.ToString().ToLower() + "-group-" + _AutoID.ToString()));

					_Index += 1;
				}
            }

            this.AddButton("車輛管理", "card", Keys.F5, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.FlatEdit.OnShowListing(sender, e, EventType.Car);
            }), null, Common.CheckUserKey("car"));
            this.AddButton("收支報表", "design", Keys.F6, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Report.Account.PivotInOutReport.OnShowForm(((button)sender).Caption, EventType.Car);
            }), null, Common.CheckUserKey("report-inout-pivot"));

            this.AddButton("全年收入報表", "design", Keys.F7, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Report.Account.PivotYearReport.OnShowForm(((button)sender).Caption, EventType.Car);
            }), null, Common.CheckUserKey("report-year-pivot"));

            this.AddButtonSpace(1);

            this.AddButton("生成費用", "money", Keys.None, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                // The generation form is shown modally and disposed by the using block once the
                // dialog closes.
                using (var _Form = new rental.Master.RulesGenerateForm())
                {
                    _Form.LoadEventType(EventType.Car);
                    _Form.ShowDialog();
                }
            }), null, Common.CheckUserKey("car-autogen"));
            this.AddButton("事件管理", "card", Keys.None, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.EventEdit.OnShowListingFlat(sender, e, EventType.Car);
            }), null, Common.CheckUserKey("car-event"));

            this.AddButton("退出", "cancel", Keys.Escape, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                this.Close();
            }), null, true);

            this.RefreshButton();
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "CarMenuForm";
        }
    }
}
