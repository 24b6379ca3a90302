using System;
using System.Data;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// The window of the day's events: the enabled Reminder rows dated today.
    /// </summary>
    public static class ShowEvent
    {
        /// <summary>
        /// Returns the window, or null when there is no event today. pTopMost keeps it above
        /// other windows, as the /event process shows it on its own.
        /// </summary>
        public static Form ShowEventFormToday(Form pOwner, bool pTopMost)
        {
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            // The range runs from midnight today up to but not including midnight tomorrow, so
            // every time of day matches and tomorrow's midnight rows do not.
            DataTable _Table = Common.DBController.Fill(
                "select rem_date, rem_title, rem_content, rem_to, rem_remark from Reminder where rem_enabled = 1 and rem_date >= @0 and rem_date < @1 order by rem_date",
                Common.DBController.GetParameter("@0", DbType.DateTime, _Today),
                Common.DBController.GetParameter("@1", DbType.DateTime, _Today.AddDays(1)));
            // Both a null table and an empty one return null, so the caller never gets an empty
            // window.
            if (_Table == null || _Table.Rows.Count == 0) return null;

            var _Grid = new memdb.controls.grid();
            // A reload binds the rows already fetched again and does not query again.
            _Grid.ReloadDataRequest += (sender, e) => _Grid.SetDataTable(new DataView(_Table));
            // This must follow the subscription above, or the grid gets no data.
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            _Grid.AddColumn("時間", "rem_date", 130, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");
            _Grid.AddColumn("標題", "rem_title", 150, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("內容", "rem_content", 250, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("對象", "rem_to", 100, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("備註", "rem_remark", 150, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.EndAddColumn();

            var _Form = new memdb.controls.editform();
            _Form.Text = string.Format("今日事件 {0:yyyy/MM/dd}", _Today);
            _Form.Width = 860;
            _Form.Height = 420;
            _Form.Owner = pOwner;
            _Form.TopMost = pTopMost;
            _Form.StartPosition = FormStartPosition.CenterScreen;
            _Form.AddButton("關閉", "cancel", Keys.Escape, false, (sender, e) => _Form.Close());
            _Form.RefreshButton();
            _Form.AddContent(_Grid);
            return _Form;
        }
    }
}
