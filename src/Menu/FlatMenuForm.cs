/*
 * Builds the flat menu. Of the AccountGroup rows, only the group with _auto_id 2 becomes a button,
 * and it opens a GroupItemMenuForm for that group with EventType.Flat. Fixed buttons for the floor
 * plan listing, event listing and exit follow, then RefreshButton.
 */
using System;

using System.Windows.Forms;
using System.Data;
using memdb;
using memdb.controls;

namespace rental.Menu
{
    public class FlatMenuForm : menuform
    {
        private System.ComponentModel.IContainer components = null;

        public FlatMenuForm()
        {
            this.InitializeComponent();
            DataTable _Table = Common.DBController.Fill("select * from [AccountGroup] order by _auto_id");

            // _Index starts at 2, so the single group button gets F2 and path position 1, leaving
            // F5 for the floor plan button.
            int _Index = 2;
            foreach (DataRow _DataRow in _Table.Rows)
            {
                long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                // The caption here is the raw grp_name, not a caption from Common.GetGroupCaption.
                string _Name = _DataRow["grp_name"].ToString();

				if (_AutoID == 2)
				{

					Keys _Keys = Keys.None;
					Enum.TryParse("F" + _Index.ToString(), out _Keys);
					int _Count = _Index - 1;
					// Locals declared inside the loop give the handler its own _AutoID, _Name and
					// _Count. The permission key comes out as flat-group-2-menu.
					this.AddButton(_Name, "money", _Keys, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
					{
						GroupItemMenuForm _MenuForm = new GroupItemMenuForm();
						_MenuForm.GroupAutoID = _AutoID;
						_MenuForm.Type = EventType.Flat;
						_MenuForm.LoadButtion(_Name);
						// A parent path P becomes P.1 for the child form.
						_MenuForm.ShowForm(this, Common.GetEventCaption(_MenuForm.Type) + " - " + _Name, this.PathCaption + "." + _Count.ToString());
					}), null, Common.CheckUserKey(EventType.Flat.ToString().ToLower() + "-group-" + _AutoID.ToString() + "-menu"));

					_Index += 1;
				}
            }

            this.AddButton("迷你倉管理", "card", Keys.F5, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.FloorPlanEdit.OnShowListing(sender, e);
            }), null, Common.CheckUserKey("floorplan"));

            this.AddButton("事件管理", "card", Keys.None, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.EventEdit.OnShowListingFlat(sender, e, EventType.Flat);
            }), null, Common.CheckUserKey("flat-event"));
            this.AddButtonSpace(3);

            this.AddButtonSpace(2);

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
            this.Text = "FlatMenu";
        }
    }
}
