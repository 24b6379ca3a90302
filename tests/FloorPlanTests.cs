using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using EvlaViaCore.General;
using EvlaViaDrawing.Canvas;
using EvlaViaDrawing.Unit;
using rental.FloorPlan;
using rental.General;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The floor plan (租約平面圖), its unit rename and status, and the event calendar, on rows each
    /// test makes: one plan with a box of units "101,102,103" and a lease on 102.
    /// </summary>
    [Collection("db")]
    public class FloorPlanTests
    {
        /// <summary>
        /// The default lease ends 2030-12-31, more than 30 days after this day, so 102 is rented
        /// rather than soon.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2030, 6, 15);
        /// <summary>
        /// Colours are compared by ToArgb, because a pixel colour never equals a named colour under
        /// Color equality.
        /// </summary>
        private static readonly Color Free = Color.FromArgb(255, 144, 238, 144);
        private static readonly Color Rented = Color.FromArgb(255, 220, 20, 60);
        private static readonly Color Soon = Color.FromArgb(255, 255, 165, 0);

        private static void Sql(string pSql, params object[] pArgs)
        {
            // Arguments are pasted into the SQL text, so quotes must be in the format string and
            // literal braces doubled.
            Common.DBController.ExecuteQuery(string.Format(pSql, pArgs));
        }

        private static long LastID(string pTable)
        {
            // This is the newest row only because the "db" collection keeps these tests from
            // running in parallel.
            return Common.DBController.ExecuteScalar<long>("select max(_auto_id) from " + pTable);
        }

        private static T Field<T>(object pOwner, string pName)
        {
            // Only fields declared on the runtime type itself are found. A renamed field makes
            // GetField return null and the cast throw.
            return (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);
        }

        private static void Call(object pOwner, string pName, params object[] pArgs)
        {
            // Exceptions thrown by the invoked handler arrive wrapped in
            // TargetInvocationException.
            pOwner.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pOwner, pArgs);
        }

        /// <summary>
        /// A plan "FP" with one box (key pKey) of three units, a lease on 102 from pStart to pEnd, and
        /// the unrent, rent and 30-day colour rules. Returns the plan id.
        /// </summary>
        private static long MakePlan(string pKey = "", string pStart = "2030-01-01", string pEnd = "2030-12-31")
        {
            // Only the rules inserted below (and any a test adds) may exist, because the expiry
            // tests expect these exact names.
            Sql("delete from Expiry");
            // The pattern matches any code ending in "10" plus one character, such as 101, 104 or
            // B.105, so status rows from earlier runs cannot colour these units.
            Sql("delete from StatusDetails where std_code like '%10_'");
            Sql("insert into FloorPlan (flr_caption, flr_enabled) values ('FP', 1)");
            long plan = LastID("FloorPlan");
            Sql("insert into FloorPlanSection (fls_flr_auto_id, fls_key, fls_basecolumn, fls_subcolumn, fls_location, fls_size, fls_forecolor, fls_backcolor, fls_font) values ({0}, '{1}', '101,102,103', '', '10,10', '300,100', -16777216, -1, '')", plan, pKey);
            // In a keyed box the lease is stored under the full code, for example "B.102".
            string prefix = pKey == "" ? "" : pKey + ".";
            Sql("insert into Flat (flat_code, flat_flr_auto_id, flat_startdate, flat_enddate, flat_date, flat_cot_auto_id, flat_rental_size1, flat_area) values ('{0}102', {1}, '{2}', '{3}', '{2}', -1, 800, '20')", prefix, plan, pStart, pEnd);
            Sql("insert into Expiry (exy_name, exy_forecolor, exy_backcolor, exy_type, exy_days, exy_scope) values ('free', 0, {0}, 0, 0, 0), ('rented', -1, {1}, 1, 0, 0), ('soon', 0, {2}, 2, 30, 0)",
                Free.ToArgb(), Rented.ToArgb(), Soon.ToArgb());
            return plan;
        }

        private static FlatCanvas Canvas(long pPlan, DateTime pDate)
        {
            var canvas = new FlatCanvas();
            canvas.Setting.CanvasMode = Mode.SelectOnly;
            canvas.Init(pPlan, pDate);
            return canvas;
        }

        /// <summary>
        /// The colour drawn near the top-left corner of unit pIndex (0..2) of the box at 10,10.
        /// </summary>
        private static Color UnitColour(FlatCanvas pCanvas, int pIndex)
        {
            using (Bitmap bitmap = pCanvas.GetBitmap(new Rectangle(0, 0, 1000, 1000)))
            {
                // Samples 20 px in from the unit's left edge and 15 px below the box top, with
                // units 100 px wide. For example, pIndex 1 reads pixel (130, 25), inside 102.
                return bitmap.GetPixel(10 + 100 * pIndex + 20, 25);
            }
        }

        /// <summary>
        /// Runs pAction on the first open form of type T once the modal loop is idle, so a dialog
        /// the code shows can be answered as the user would.
        /// </summary>
        private static void WhenShown<T>(Action<T> pAction) where T : Form
        {
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                // Forms that are not yet visible or not modal are skipped and the handler stays
                // attached, so the form under test is not answered before its dialog loop runs.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // The handler detaches before running pAction, so a later idle or a form pAction
                // opens cannot trigger it a second time.
                Application.Idle -= handler;
                pAction(form);
            };
            // Idle fires inside the modal loop, so the handler must be registered before the
            // blocking ShowDialog or ShowForm call.
            Application.Idle += handler;
        }

        [Fact]
        public void FloorPlanShowsRentedAndFreeUnitsInTheirColours()
        {
            long plan = MakePlan();
            using (var form = new FloorPlanForm())
            {
                form.Init("FP", plan, Day);
                form.ShowSelectOnly();
                var canvas = Field<FlatCanvas>(form, "aCanvas");
                Assert.Equal(new[] { "101", "102", "103" }, ((DrawItemBox)canvas.GetUnitCollection().Single()).GetCells().Select(c => c.FullKey));
                Assert.Equal(Free.ToArgb(), UnitColour(canvas, 0).ToArgb());
                Assert.Equal(Rented.ToArgb(), UnitColour(canvas, 1).ToArgb());
                Assert.Equal(Free.ToArgb(), UnitColour(canvas, 2).ToArgb());
            }
        }

        [Fact]
        public void ClickingAUnitShowsItsLeaseAndHoveringItsPrice()
        {
            long plan = MakePlan();
            using (var form = new FloorPlanForm())
            {
                form.Init("FP", plan, Day);
                form.ShowSelectOnly();
                var canvas = Field<FlatCanvas>(form, "aCanvas");
                var box = (DrawItemBox)canvas.GetUnitCollection()[0];
                UnitColour(canvas, 1); // painting caches the lease row of each cell

                // x = 160 lies in the second unit (110..210), so the tooltip is for 102, with its
                // area and price at two decimals.
                Call(form, "aCanvas_MouseMove", canvas, new MouseEventArgs(MouseButtons.None, 0, 160, 50, 0));
                Assert.Equal("編號: 102\r\n大約面積: 20\r\n價錢: 800.00\r\n", Field<Label>(form, "_TooltipLabel").Text);

                string shown = null;
                WhenShown<Form>(dialog =>
                {
                    shown = dialog.Text + "|" + string.Join("|", AllControls(dialog).Select(c => c.Text));
                    dialog.Close();
                });
                using (var login = new LoginForm())             // the lease form checks the user's rights
                {
                    Field<TextBox>(login, "aLogin").Text = "admin";
                    Field<TextBox>(login, "aPassword").Text = "admin";
                    Call(login, "aOk_Click", login, EventArgs.Empty);
                }
                try
                {
                    // The click at x = 160 is on 102. The lease dialog it opens is read and closed
                    // by the handler above.
                    Call(form, "aCanvas_ItemClicked", canvas, new ItemClickedArgs(box, new MouseEventArgs(MouseButtons.Left, 1, 160, 50, 0)));
                }
                finally
                {
                    // Logout runs in finally, so a failing click cannot leave later tests signed
                    // in as admin.
                    Program.Logout();
                }
                Assert.Equal("102", canvas.LastHighlightKey);
                Assert.Contains("102 [rented]", shown);                  // the lease form's header: unit and its state
            }
        }

        [Fact]
        public void RentalPlanTabsShowNoDesignPanel()
        {
            long plan = MakePlan();
            string[] design = { "aToolDockPanel", "aPropertyDockPanel", "aRentDockPanel", "aExtaInfoDockPanel" };
            string shown = null;
            using (var form = new FloorPlanForm())
            {
                form.Init("FP", plan, Day);
                form.ShowSelectOnly();                                   // as 租約平面圖 F1 opens it
                WhenShown<FloorPlanForm>(f =>
                {
                    // ToList snapshots the tabs first, because clicking them may change the
                    // control tree that AllControls enumerates lazily.
                    foreach (Button tab in AllControls(f).OfType<Button>().Where(b => b.Parent is FlowLayoutPanel && b.Parent.Parent is DockPanel).ToList())
                        tab.PerformClick();
                    shown = string.Join(",", design.Where(name => Field<DockPanel>(f, name).Visible));
                    f.Close();
                });
                // This blocks until the idle handler closes the form.
                form.ShowDialog();
            }
            // An empty string means no design panel stayed visible.
            Assert.Equal("", shown);
        }

        private static IEnumerable<Control> AllControls(Control pParent)
        {
            foreach (Control child in pParent.Controls)
            {
                yield return child;
                foreach (Control grandchild in AllControls(child)) yield return grandchild;
            }
        }

        [Fact]
        public void CalendarShowsAnEventOnItsDay()
        {
            // Rows are removed by title prefix, so reruns do not pile up events.
            Sql("delete from Reminder where rem_title like 'fp %'");
            Sql("insert into Reminder (rem_date, rem_title, rem_content, rem_to, rem_to_type, rem_link_auto_id, rem_link_type, rem_remark, rem_result, rem_enabled, rem_senddate) values " +
                "('2030-06-20 10:00', 'fp visit', '', '', 0, -1, 0, '', '', 1, null), ('2030-06-20 11:00', 'fp off', '', '', 0, -1, 0, '', '', 0, null), " +
                "('2030-06-21 09:00', 'fp sent', '', '', 0, -1, 0, '', '', 1, '2030-06-21')");
            using (var calendar = new EventCalendar())
            {
                calendar.Today = Day;
                // June 1 2030 is a Saturday, so the grid starts on the Sunday before it, May 26.
                Assert.Equal(new DateTime(2030, 5, 26), calendar.GetFirstDate());
                calendar.RefreshMonthInfo();
                // 'fp off' is disabled, so only the enabled event appears.
                Assert.Equal(new[] { "fp visit" }, calendar.GetEventList(new DateTime(2030, 6, 20)).Select(r => r["rem_title"].ToString()));
                // The sent event still shows while ShowIsDone keeps its default.
                Assert.Single(calendar.GetEventList(new DateTime(2030, 6, 21)));
                calendar.ShowIsDone = false;
                calendar.RefreshMonthInfo();
                Assert.Empty(calendar.GetEventList(new DateTime(2030, 6, 21)));
            }
        }

        [Fact]
        public void LeasesAreFoundByDateAndPlan()
        {
            // The lease on 102 runs from this day to June 30, so 15 days remain.
            long plan = MakePlan("", "2030-06-15", "2030-06-30");
            // These rows are a lease on 103 starting next month, a lease on 101 that ended the day
            // before, and a lease on 101 under another plan id.
            Sql("insert into Flat (flat_code, flat_flr_auto_id, flat_startdate, flat_enddate) values ('103', {0}, '2030-07-01', '2030-07-31'), ('101', {0}, '2030-01-01', '2030-06-14'), ('101', {1}, '2030-01-01', '2030-12-31')", plan, plan + 1000);
            FlatCanvas canvas = Canvas(plan, Day);
            Assert.NotNull(canvas.FindFlatData("102"));                  // starts on the day
            Assert.Null(canvas.FindFlatData("101"));                     // ended the day before; other plan
            Assert.Null(canvas.FindFlatData("103"));
            Assert.NotNull(canvas.FindFlatReserveData("103"));           // starts later: reserved
            Assert.Null(canvas.FindFlatReserveData("102"));
            Assert.Equal(Soon.ToArgb(), UnitColour(canvas, 1).ToArgb());  // ends within 30 days

            canvas.LoadFlatData(plan, new DateTime(2030, 6, 30));        // the end day is still leased
            Assert.NotNull(canvas.FindFlatData("102"));
            canvas.LoadFlatData(plan, new DateTime(2030, 7, 1));
            Assert.Null(canvas.FindFlatData("102"));
            Assert.NotNull(canvas.FindFlatData("103"));
        }

        [Fact]
        public void StatusColourComesFromTheUnitsFloorPlanStatus()
        {
            long plan = MakePlan();
            Sql("insert into Status (stat_name, stat_forecolor, stat_backcolor, stat_index, stat_type, stat_enabled) values ('fp repair', -1, {0}, 0, 0, 1)", Color.RoyalBlue.ToArgb());
            long status = LastID("Status");

            var edit = new StatusDetailsEdit();
            edit.LoadData("103", StatusType.FloorPlan);
            Field<ComboBox>(edit, "aStatus").SelectedValue = status;
            Field<TextBox>(edit, "aRemark").Text = "lock broken";
            Assert.True(edit.SaveData());

            FlatCanvas canvas = Canvas(plan, Day);
            Color fore = Color.Black, back = Color.White;
            Assert.True(canvas.GetStatusColor("103", ref fore, ref back));
            Assert.Equal(Color.RoyalBlue.ToArgb(), back.ToArgb());
            Assert.Equal(Color.RoyalBlue.ToArgb(), UnitColour(canvas, 2).ToArgb());
            // These are reset because the previous call wrote them, and the next check expects
            // back left untouched.
            fore = Color.Black; back = Color.White;
            Assert.False(canvas.GetStatusColor("101", ref fore, ref back));
            Assert.Equal(Color.White, back);

            edit.LoadData("103", StatusType.FloorPlan);                  // "無" removes it
            Assert.Equal("lock broken", Field<TextBox>(edit, "aRemark").Text);
            Field<ComboBox>(edit, "aStatus").SelectedValue = -1L;
            Assert.True(edit.SaveData());
            // The canvas read statuses when it was built, so it must reload to see the removal.
            canvas.LoadStatus();
            Assert.False(canvas.GetStatusColor("103", ref fore, ref back));
            // MakePlan clears only StatusDetails, so the Status row is removed here.
            Sql("delete from Status where _auto_id = {0}", status);
        }

        [Fact]
        public void ExpiryRulePicksTheFirstThresholdReachedInItsScope()
        {
            MakePlan();
            // 'late' fires from 7 days after the end, '60' covers 31..60 days left, and 'bill'
            // applies only to the expense scope.
            Sql("insert into Expiry (exy_name, exy_forecolor, exy_backcolor, exy_type, exy_days, exy_scope) values ('late', 0, 1, 2, -7, 0), ('60', 0, 2, 2, 60, 0), ('bill', 0, 3, 2, 10, 1)");
            // The rule lookups need only LoadExpiry, with no Init.
            var canvas = new FlatCanvas();
            canvas.LoadExpiry();

            Assert.Equal("free", canvas.GetExpiryInfo(null, Day).Name);
            Assert.Equal("rented", canvas.GetExpiryInfo(Day.AddDays(61), Day).Name);
            // 31 days left misses 'soon' (30) and reaches '60'. One day less gives 'soon', and 61
            // days give 'rented'.
            Assert.Equal("60", canvas.GetExpiryInfo(Day.AddDays(31), Day).Name);
            Assert.Equal("soon", canvas.GetExpiryInfo(Day.AddDays(30), Day).Name);
            Assert.Equal("late", canvas.GetExpiryInfo(Day.AddDays(-7), Day).Name);
            // With the third argument true, 8 days past the end is late but 6 days past is still
            // rented.
            Assert.Equal("late", canvas.GetExpiryInfo(Day.AddDays(-8), Day, true).Name);
            Assert.Equal("rented", canvas.GetExpiryInfo(Day.AddDays(-6), Day, true).Name);
            Assert.Equal("bill", canvas.GetExpiryInfo(Day.AddDays(5), Day, false, ExpiryScope.Expense).Name);
            Assert.Equal("rented", canvas.GetExpiryInfo(Day.AddDays(11), Day, false, ExpiryScope.Expense).Name);

            // The static check reads the rules without an instance.
            Assert.Equal("soon", FlatCanvas.CheckExpiryInfo(Day.AddDays(20), Day, ExpiryScope.Contract).Name);
            Assert.Equal("free", FlatCanvas.CheckExpiryInfo(null, Day, ExpiryScope.Contract).Name);
            Assert.Equal("bill", FlatCanvas.CheckExpiryInfo(Day, Day, ExpiryScope.Expense).Name);
            Assert.Null(FlatCanvas.CheckExpiryInfo(Day.AddDays(20), Day, ExpiryScope.Expense)); // no rent row there
        }

        private static bool Rename(long pSection, string pOld, string pNew)
        {
            WhenShown<FloorPlanChangeForm>(dialog =>
            {
                dialog.NewCode = pNew;
                Call(dialog, "aSave_Click", dialog, EventArgs.Empty);
            });
            return FloorPlanChangeForm.ShowForm(pSection, pOld);
        }

        [Fact]
        public void RenameMovesTheUnitAndItsLeasesOfThisPlanOnly()
        {
            long plan = MakePlan();
            long section = LastID("FloorPlanSection");
            // The same code under another plan must survive the rename.
            Sql("insert into Flat (flat_code, flat_flr_auto_id, flat_startdate, flat_enddate) values ('102', {0}, '2030-01-01', '2030-12-31')", plan + 1000);

            Assert.True(Rename(section, "102", "104"));
            // Only the middle code is replaced, and the order of the others is kept.
            Assert.Equal("101,104,103", Common.DBController.ExecuteScalar<string>("select fls_basecolumn from FloorPlanSection where _auto_id = " + section));
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Flat where flat_code = '104' and flat_flr_auto_id = " + plan));
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Flat where flat_code = '102' and flat_flr_auto_id = " + (plan + 1000)));
            // The unit stays red because its lease moved with it.
            Assert.Equal(Rented.ToArgb(), UnitColour(Canvas(plan, Day), 1).ToArgb());

            Assert.False(Rename(section, "104", "104"));                 // unchanged code
            Assert.False(FloorPlanChangeForm.ShowForm(section + 1000, "104")); // no such section
        }

        [Fact]
        public void RenameInAKeyedBoxMovesTheLeaseUnderItsFullCode()
        {
            long plan = MakePlan("B");
            long section = LastID("FloorPlanSection");
            // The lease is found only under the boxed full key.
            Assert.NotNull(Canvas(plan, Day).FindFlatData("B.102"));

            Assert.True(Rename(section, "102", "105"));
            Assert.Equal("101,105,103", Common.DBController.ExecuteScalar<string>("select fls_basecolumn from FloorPlanSection where _auto_id = " + section));
            FlatCanvas canvas = Canvas(plan, Day);
            Assert.NotNull(canvas.FindFlatData("B.105"));
            Assert.Equal(Rented.ToArgb(), UnitColour(canvas, 1).ToArgb());
        }
    }
}
