using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;

namespace rental.General
{
    /// <summary>
    /// A month of days, Sunday first, six weeks, with the events (Reminder rows) of each day written
    /// in its cell. Date picks the month shown; RefreshMonthInfo reads the events of the days shown.
    /// Owners may paint a day through OnBeforeCellDraw and OnAfterCellDraw.
    /// </summary>
    public class EventCalendar : UserControl
    {
        public class DrawInfoArgs : EventArgs
        {
            public DateTime Date;
            public Graphics G;
            public Rectangle Area;
            /// <summary>
            /// False for the days of the months before and after the one shown.
            /// </summary>
            public bool IsCurrentMonth;
        }

        public event EventHandler<DrawInfoArgs> OnBeforeCellDraw;
        public event EventHandler<DrawInfoArgs> OnAfterCellDraw;

        /// <summary>
        /// Raised when a day is clicked.
        /// </summary>
        internal event EventHandler SelectedDateChanged;

        private DateTime _Date = DateTime.Today;
        private DateTime _Today = DateTime.Today;
        private DateTime? _SelectedDate = null;
        private int _DayBoxSize = 20;
        private bool _ShowIsDone = true;
        private Dictionary<int, string> _WeeknameList = new Dictionary<int, string>();
        private DataTable _EventTable = null;

        private static readonly Color _OtherMonthBackColor = Color.FromArgb(240, 240, 240);
        private static readonly Color _TodayBackColor = Color.FromArgb(0xFF, 0xE7, 0x99);
        private static readonly Color _LineColor = Color.FromArgb(200, 200, 200);

        public EventCalendar()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackColor = Color.White;
            SetupWeekname(new string[] { "日", "一", "二", "三", "四", "五", "六" });
        }

        /// <summary>
        /// A day of the month shown.
        /// </summary>
        public DateTime Date
        {
            get { return _Date; }
            set
            {
                _Date = value.Date;
                Invalidate();
            }
        }

        /// <summary>
        /// The day marked as today; the calendar moves to its month (Date), as the floor plan,
        /// which sets only Today, expects.
        /// </summary>
        public DateTime Today
        {
            get { return _Today; }
            set
            {
                _Today = value.Date;
                _Date = value.Date;
                Invalidate();
            }
        }

        /// <summary>
        /// The size of the square holding the day number in each cell's top-left corner.
        /// </summary>
        public int DayBoxSize
        {
            get { return _DayBoxSize; }
            set
            {
                _DayBoxSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When false, events already sent (rem_senddate set) are left out at the next
        /// RefreshMonthInfo.
        /// </summary>
        public bool ShowIsDone
        {
            get { return _ShowIsDone; }
            set { _ShowIsDone = value; }
        }

        /// <summary>
        /// Week-day captions by DayOfWeek (0 Sunday ... 6 Saturday).
        /// </summary>
        public Dictionary<int, string> WeeknameList
        {
            get { return _WeeknameList; }
            set
            {
                // Null becomes an empty list, so the header then draws blank names.
                _WeeknameList = value ?? new Dictionary<int, string>();
                Invalidate();
            }
        }

        /// <summary>
        /// The day last clicked.
        /// </summary>
        internal DateTime? SelectedDate
        {
            get { return _SelectedDate; }
        }

        /// <summary>
        /// Sets the captions from Sunday on.
        /// </summary>
        public void SetupWeekname(string[] pNameList)
        {
            _WeeknameList = new Dictionary<int, string>();
            // Names past the seventh are ignored; with fewer than seven, the later days get no
            // entry and show a blank caption.
            for (int i = 0; i < pNameList.Length && i < 7; i++)
            {
                _WeeknameList[i] = pNameList[i];
            }
            Invalidate();
        }

        /// <summary>
        /// The first day drawn: the Sunday on or before the first of the month.
        /// </summary>
        public DateTime GetFirstDate()
        {
            DateTime _First = new DateTime(_Date.Year, _Date.Month, 1);
            // DayOfWeek counts Sunday as 0. A month whose first day is a Wednesday (3) is drawn
            // from the Sunday three days earlier.
            return _First.AddDays(-(int)_First.DayOfWeek);
        }

        /// <summary>
        /// Reads the enabled Reminder rows of the 42 days drawn.
        /// </summary>
        public void RefreshMonthInfo()
        {
            // The 42 days include the spill-over days of the months before and after, so their
            // grey cells list events too. The end is exclusive, so the day after the last cell is
            // never read.
            DateTime _StartDate = GetFirstDate();
            DateTime _EndDate = _StartDate.AddDays(42);

            string _SQL = @"select * from Reminder
                            where rem_enabled = 1
                            and rem_date >= @0 and rem_date < @1";
            if (!_ShowIsDone)
            {
                _SQL += " and rem_senddate is null";
            }
            // This order gives GetEventList its time order, as it keeps the table's row order.
            _SQL += " order by rem_date, rem_title";

            CommandInfo _Command = new CommandInfo(_SQL, EvlaViaCore.Database.CommandType.Text, false);
            _Command.AddParameter("@0", DbType.DateTime, _StartDate);
            _Command.AddParameter("@1", DbType.DateTime, _EndDate);
            Common.DBController.Execute(_Command);

            // The table is kept until the next call; changing Date does not reload it, so callers
            // move the month and then call this, as OnShowForm does.
            _EventTable = _Command.ResultDataTable;
            Invalidate();
        }

        /// <summary>
        /// The events of a day read by the last RefreshMonthInfo, in time order.
        /// </summary>
        public List<DataRow> GetEventList(DateTime pDate)
        {
            var _Result = new List<DataRow>();
            if (_EventTable == null) return _Result;

            DateTime _Day = pDate.Date;
            // A linear scan, run once for each of the 42 cells on every paint. Rows with no
            // rem_date are skipped; the rows returned are those of the kept table, not copies.
            foreach (DataRow _Row in _EventTable.Rows)
            {
                if (_Row.IsNull("rem_date")) continue;
                if (Convert.ToDateTime(_Row["rem_date"]).Date == _Day) _Result.Add(_Row);
            }
            return _Result;
        }

        private int GetHeaderHeight()
        {
            return this.Font.Height + 6;
        }

        /// <summary>
        /// Cell edges come from truncated float multiples, so neighbours share an edge and the
        /// spare pixels are spread over the columns rather than gathered in the last one. Example:
        /// Font.Height 20 and a client height of 506 give a header of 26 and six rows of 80.
        /// </summary>
        private Rectangle GetCellArea(int pIndex)
        {
            int _Header = GetHeaderHeight();
            float _Width = (float)this.ClientSize.Width / 7;
            float _Height = (float)(this.ClientSize.Height - _Header) / 6;
            int _Column = pIndex % 7;
            int _Row = pIndex / 7;
            int _X = (int)(_Column * _Width);
            int _Y = _Header + (int)(_Row * _Height);
            int _Right = (int)((_Column + 1) * _Width);
            int _Bottom = _Header + (int)((_Row + 1) * _Height);
            return new Rectangle(_X, _Y, _Right - _X, _Bottom - _Y);
        }

        /// <summary>
        /// The day under a point of the control, or null on the week-name header.
        /// </summary>
        public DateTime? GetDateAt(Point pPoint)
        {
            // Only the day cells are tested, so the header and any point outside the grid give
            // null.
            for (int i = 0; i < 42; i++)
            {
                if (GetCellArea(i).Contains(pPoint))
                {
                    return GetFirstDate().AddDays(i);
                }
            }
            return null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // A grey day of another month can be selected; Date and the month shown do not change.
            DateTime? _Date = GetDateAt(e.Location);
            if (_Date.HasValue)
            {
                _SelectedDate = _Date;
                Invalidate();
                if (SelectedDateChanged != null) SelectedDateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Drawing order per cell: background, OnBeforeCellDraw, day box and number, events, grid
        /// line, selection frame, then OnAfterCellDraw. Owners who paint in OnBeforeCellDraw are
        /// drawn over by the rest; the same args object goes to both events.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics _G = e.Graphics;

            using (var _Format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var _TextBrush = new SolidBrush(this.ForeColor))
            using (var _LinePen = new Pen(_LineColor))
            using (var _BoldFont = new Font(this.Font, FontStyle.Bold))
            {
                // Week names.
                int _Header = GetHeaderHeight();
                for (int i = 0; i < 7; i++)
                {
                    Rectangle _Cell = GetCellArea(i);
                    Rectangle _Area = new Rectangle(_Cell.X, 0, _Cell.Width, _Header);
                    string _Name = _WeeknameList.ContainsKey(i) ? _WeeknameList[i] : "";
                    Color _Color = (i == 0) ? Color.Red : this.ForeColor;
                    using (var _Brush = new SolidBrush(_Color))
                    {
                        _G.DrawString(_Name, _BoldFont, _Brush, _Area, _Format);
                    }
                }
                _G.DrawLine(_LinePen, 0, _Header - 1, this.ClientSize.Width, _Header - 1);

                DateTime _Day = GetFirstDate();
                for (int i = 0; i < 42; i++, _Day = _Day.AddDays(1))
                {
                    Rectangle _Area = GetCellArea(i);
                    bool _IsCurrentMonth = _Day.Month == _Date.Month && _Day.Year == _Date.Year;

                    using (var _Brush = new SolidBrush(_IsCurrentMonth ? this.BackColor : _OtherMonthBackColor))
                    {
                        _G.FillRectangle(_Brush, _Area);
                    }

                    var _Args = new DrawInfoArgs() { Date = _Day, G = _G, Area = _Area, IsCurrentMonth = _IsCurrentMonth };
                    if (OnBeforeCellDraw != null) OnBeforeCellDraw(this, _Args);

                    // The day number in its box; today's box is filled.
                    Rectangle _DayBox = new Rectangle(_Area.X + 1, _Area.Y + 1, Math.Min(_DayBoxSize, _Area.Width - 2), Math.Min(_DayBoxSize, _Area.Height - 2));
                    // Both sides are at midnight, because the Today setter and GetFirstDate drop
                    // the time; a time of day left on either would stop today from matching.
                    if (_Day == _Today)
                    {
                        using (var _Brush = new SolidBrush(_TodayBackColor))
                        {
                            _G.FillRectangle(_Brush, _DayBox);
                        }
                    }
                    // Sunday is red only inside the month shown; the days of other months are
                    // always grey.
                    Color _DayColor = _IsCurrentMonth ? (_Day.DayOfWeek == DayOfWeek.Sunday ? Color.Red : this.ForeColor) : Color.Gray;
                    using (var _Brush = new SolidBrush(_DayColor))
                    {
                        _G.DrawString(_Day.Day.ToString(), _Day == _Today ? _BoldFont : this.Font, _Brush, _DayBox, _Format);
                    }

                    // The events of the day, one line each, below the day box as room allows.
                    List<DataRow> _EventList = GetEventList(_Day);
                    if (_EventList.Count > 0)
                    {
                        int _LineHeight = this.Font.Height;
                        int _Top = _DayBox.Bottom;
                        int _Left = _Area.X + 2;
                        int _Width = _Area.Width - 4;
                        // When even one line does not fit below the day box, the count "(n)" goes
                        // beside it instead. Otherwise lines stop at the cell's bottom, and the
                        // events that do not fit are not counted anywhere.
                        if (_Top + _LineHeight > _Area.Bottom)
                        {
                            // No room for a line: the count goes beside the day box.
                            Rectangle _CountArea = new Rectangle(_DayBox.Right, _Area.Y + 1, Math.Max(0, _Area.Right - _DayBox.Right - 1), _DayBox.Height);
                            using (var _Brush = new SolidBrush(Color.Blue))
                            {
                                _G.DrawString(string.Format("({0})", _EventList.Count), this.Font, _Brush, _CountArea, _Format);
                            }
                        }
                        else
                        {
                            using (var _LineFormat = new StringFormat() { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                            {
                                for (int j = 0; j < _EventList.Count; j++)
                                {
                                    if (_Top + _LineHeight > _Area.Bottom) break;
                                    DataRow _Row = _EventList[j];
                                    // An event already sent (rem_senddate set) is drawn grey, one
                                    // still pending blue.
                                    bool _IsDone = !_Row.IsNull("rem_senddate");
                                    using (var _Brush = new SolidBrush(_IsDone ? Color.Gray : Color.Blue))
                                    {
                                        _G.DrawString(_Row["rem_title"].ToString(), this.Font, _Brush, new RectangleF(_Left, _Top, _Width, _LineHeight), _LineFormat);
                                    }
                                    _Top += _LineHeight;
                                }
                            }
                        }
                    }

                    _G.DrawRectangle(_LinePen, _Area.X, _Area.Y, _Area.Width - 1, _Area.Height - 1);
                    if (_SelectedDate.HasValue && _SelectedDate.Value == _Day)
                    {
                        using (var _Pen = new Pen(Color.Black, 2))
                        {
                            _G.DrawRectangle(_Pen, _Area.X + 1, _Area.Y + 1, _Area.Width - 3, _Area.Height - 3);
                        }
                    }

                    if (OnAfterCellDraw != null) OnAfterCellDraw(this, _Args);
                }
            }
        }

        #region OnAction

        /// <summary>
        /// The calendar on its own window: month buttons, and the events of the clicked day below.
        /// </summary>
        public static void OnShowForm(object sender, ButtonClickArgs e)
        {
            string _Caption = "事件日曆";
            // A button sender lends its own caption as the window title.
            if (sender is button) _Caption = ((button)sender).Caption;

            // Today comes from the database server's clock, not this machine's.
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;

            var _Calendar = new EventCalendar();
            _Calendar.Dock = DockStyle.Fill;
            _Calendar.Font = Common.GetFont(10, FontStyle.Regular);
            _Calendar.DayBoxSize = 24;
            _Calendar.Today = _Today;
            _Calendar.Date = _Today;

            memdb.controls.grid _Grid = new memdb.controls.grid();
            _Grid.Dock = DockStyle.Bottom;
            _Grid.Height = 180;
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable _Table = null;
                if (_Calendar.SelectedDate.HasValue)
                {
                    var _EventList = _Calendar.GetEventList(_Calendar.SelectedDate.Value);
                    if (_EventList.Count > 0)
                    {
                        // The rows are copied into a clone of the event table, so the grid never
                        // holds the table the calendar paints from. With no day selected or no
                        // events, the grid is given null.
                        _Table = _EventList[0].Table.Clone();
                        _EventList.ForEach(_Row => _Table.ImportRow(_Row));
                    }
                }
                _Grid.SetDataTable(_Table != null ? new DataView(_Table) : null);
            };
            _Grid.StartAddColumn();
            _Grid.AddColumn("時間", "rem_date", 130, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");
            _Grid.AddColumn("標題", "rem_title", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("內容", "rem_content", 250, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("對象", "rem_to", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "rem_remark", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("結果", "rem_result", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Calendar.SelectedDateChanged += (sender2, e2) => _Grid.ReloadData();

            var _Panel = new Panel();
            _Panel.Controls.Add(_Calendar);
            // Added after the calendar, the grid docks first and takes the bottom 180 pixels; the
            // calendar fills the rest.
            _Panel.Controls.Add(_Grid);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 720;
                _ListForm.Text = _Caption;

                Label _MonthLabel = _ListForm.AddLabel(_Calendar.Date.ToString("yyyy-MM"));
                Action _ShowMonth = () =>
                {
                    // The events are read before the grid reloads, because the grid copies its
                    // rows from the calendar's table.
                    _Calendar.RefreshMonthInfo();
                    _MonthLabel.Text = _Calendar.Date.ToString("yyyy-MM");
                    _Grid.ReloadData();
                };

                _ListForm.AddButton("上月", "left", Keys.F2, true, (sender2, e2) =>
                {
                    _Calendar.Date = _Calendar.Date.AddMonths(-1);
                    _ShowMonth();
                });
                _ListForm.AddButton("本月", "calendar", Keys.F3, true, (sender2, e2) =>
                {
                    // Returns to the database day read when the window opened, not to the clock at
                    // the time of the click.
                    _Calendar.Date = _Today;
                    _ShowMonth();
                });
                _ListForm.AddButton("下月", "right", Keys.F4, true, (sender2, e2) =>
                {
                    _Calendar.Date = _Calendar.Date.AddMonths(1);
                    _ShowMonth();
                });
                _ListForm.AddButton("重整", "refresh", Keys.F5, true, (sender2, e2) =>
                {
                    _ShowMonth();
                });
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Panel);

                // Loads the first month before the dialog opens; afterwards only the buttons
                // reload it.
                _ShowMonth();
                _ListForm.ShowDialog();
            }
        }

        #endregion
    }
}
