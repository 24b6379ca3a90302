/*
 * Draws a floor plan canvas of boxes whose cells are coloured by the rental state of the flat each
 * cell stands for, and stores the plan's layout in the database or a file. Init reads settings and
 * expiry rules, then loads the flat rows for one floor plan and date into views sorted by flat
 * code, then builds the boxes from the section rows. Each box raises draw events during painting;
 * the handlers join the box key and cell key into one flat code and look that code up in the
 * loaded views to pick colours and overdue markers. SaveData writes the boxes back as section,
 * price and extra-info rows. ExportTo and ImportFrom move the same boxes through a binary file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

using System.Drawing;
using System.Drawing.Drawing2D;

using EvlaViaCore;
using EvlaViaCore.Database;
using EvlaViaDrawing;
using EvlaViaDrawing.Unit;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CommandType = EvlaViaCore.Database.CommandType;

namespace rental.FloorPlan
{
    public class FlatCanvas : Canvas
    {
        /// <summary>
        /// Database id of the floor plan being shown; -1 means it has no row yet, so SaveData
        /// inserts instead of updating.
        /// </summary>
        public long CurrentAutoID = -1;
        /// <summary>
        /// Reference date for the flat queries and the expiry colour rules; LoadFlatData sets it,
        /// and RefreshFlatData reuses it.
        /// </summary>
        public DateTime CurrentDateTime = DateTime.Today;

        /// <summary>
        /// Ids of section rows removed on the canvas; SaveDetails deletes them and their child rows
        /// before it writes the remaining boxes.
        /// </summary>
        List<long> _DeletedRows = new List<long>();
        private DataTable _FlatDataTable = null;
        private DataView _FlatDataView = null;
        private DataTable _FlatReserveDataTable = null;
        private DataView _FlatReserveDataView = null;
        private DataTable _FlatOverdueDataTable = null;
        private DataView _FlatOverDataView = null;
        private DataTable _ExpenseOverdueDataTable = null;
        private DataView _ExpenseOverDataView = null;
        /// <summary>
        /// Default colours when no flat row matches (_UnrentStatus) or when a flat row matches but
        /// no expiry rule applies (_RentStatus); LoadExpiry replaces them with database rows where
        /// such rows exist.
        /// </summary>
        private ExpiryInfo _RentStatus = new ExpiryInfo();
        private ExpiryInfo _UnrentStatus = new ExpiryInfo();
        /// <summary>
        /// Expiry rules from the Expiry table that are neither the rent row nor the unrent row,
        /// kept in the table's exy_type, exy_days order; GetExpiryInfo relies on that ascending day
        /// order.
        /// </summary>
        private List<ExpiryInfo> _ExpiryStatusList = new List<ExpiryInfo>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// One colour rule: Days is an offset from a reference date, and Scope decides whether the
        /// rule applies to contract end dates or to expense dates.
        /// </summary>
        public class ExpiryInfo
        {
            public Color ForeColor = Color.Transparent;
            public Color BackColor = Color.Transparent;
            public ExpiryType Type = ExpiryType.Unrent;
            public int Days = 0;
            public string Name = "";
            public ExpiryScope Scope = ExpiryScope.Contract;
            /// <summary>
            /// Shifts the reference date by Days; for example Days = -3 gives the date three days
            /// before pDate, and Days = 30 gives thirty days after.
            /// </summary>
            public DateTime GetExpiryDate(DateTime pDate)
            {
                return pDate.AddDays(Days);
            }
        }

        /// <summary>
        /// Restricts what the BinaryFormatter in ImportFrom may rebuild: the type named in the
        /// stream is resolved, and only List&lt;byte[]&gt;, byte[] or byte[][] are returned; every
        /// other type throws SerializationException, which stops the whole import.
        /// </summary>
        private sealed class ImportBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type _Type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if (_Type == typeof(List<byte[]>) || _Type == typeof(byte[]) || _Type == typeof(byte[][]))
                {
                    return _Type;
                }
                throw new SerializationException("Unexpected type in floor plan file.");
            }
        }

        public FlatCanvas()
        {
            InitializeComponent();
        }

        public List<string> HighlighKeyList = new List<string>();
        public DrawItemBox LastHighlightBox = null;
        public string LastHighlightKey = "";

        public bool NoDrawFlatData = false;

        public string CellSeparator = "";
        public bool ShowFloorplanCellSize = true;

        /// <summary>
        /// Loads everything the canvas needs for one floor plan and one date. The order matters:
        /// the cell-size setting must be read before LoadData, because LoadData uses it to choose
        /// cell text alignment. Expiry rules and flat rows are loaded before the boxes. The header
        /// colours are assigned after the boxes exist, so their setters can push the colours into
        /// every box.
        /// </summary>
        public void Init(long pAutoID, DateTime pDate)
        {
            // The setting is stored as an integer; only the value 1 turns the area label on, and
            // any other value turns it off.
            ShowFloorplanCellSize = Common.GetSetting("floorplan_show_size", 0) == 1;

            LoadExpiry();
            LoadFlatData(pAutoID, pDate);
            LoadData(pAutoID);

            LoadStatus();

            // Stored colours are ARGB integers; Transparent is the fallback when the setting is
            // absent.
            int _AValue = Common.GetSetting("color_mainheaderfore", Color.Transparent.ToArgb());
            int _BValue = Common.GetSetting("color_mainheaderback", Color.Transparent.ToArgb());

            CellSeparator = Common.GetSetting("floorplan_cell_sep", "");

            MainHeaderForeColor = Color.FromArgb(_AValue);
            MainHeaderBackColor = Color.FromArgb(_BValue);

            // The canvas's own background drawing is switched off so the tiled default image, when
            // one exists, shows behind the boxes.
            base.SetCanvasDrawBackground(false);
            Bitmap _BackBitmap = Common.GetDefaultImage();
            if (_BackBitmap != null)
            {
                this.BackgroundImage = _BackBitmap;
                this.BackgroundImageLayout = ImageLayout.Tile;
            }
        }

        /// <summary>
        /// Status colours keyed by std_code; GetStatusColor can only find a key after LoadStatus
        /// has built this view.
        /// </summary>
        public DataView _StatusDataView = null;
        public void LoadStatus()
        {
            // Keeps only statuses whose stat_type is 0; the left join to Status supplies each
            // detail's colour pair.
            string _SQL = string.Format(@"select StatusDetails.* 
                                            , Status.stat_forecolor, Status.stat_backcolor
                                            from StatusDetails
                                            left join Status on Status._auto_id = StatusDetails.std_stat_auto_id
                                            where Status.stat_type = {0}", 0);
            DataTable _Table = Common.DBController.Fill(_SQL);
            _StatusDataView = new DataView(_Table);
            // Find on a DataView needs a Sort column, so std_code becomes the lookup key that
            // matches the flat code built in OnBeforeCellDraw.
            _StatusDataView.Sort = "std_code";
        }

        /// <summary>
        /// Looks pKey up in the status view and overwrites both colours when it is found.
        /// Common.GetColor receives the incoming colour as its fallback. Returns false, leaving the
        /// colours untouched, when the key is missing or LoadStatus has not run.
        /// </summary>
        public bool GetStatusColor(string pKey, ref Color pForeColor, ref Color pBackColor)
        {
            bool _Result = false;
            if (_StatusDataView != null)
            {
                int _Index = _StatusDataView.Find(pKey);
                if (_Index >= 0)
                {
                    pForeColor = Common.GetColor(_StatusDataView[_Index]["stat_forecolor"].ToString(), pForeColor);
                    pBackColor = Common.GetColor(_StatusDataView[_Index]["stat_backcolor"].ToString(), pBackColor);
                    _Result = true;
                }
            }

            return _Result;
        }

        public ExpiryInfo GetRentStatusInfo()
        {
            return _RentStatus;
        }
        public ExpiryInfo GetUnrentStatusInfo()
        {
            return _UnrentStatus;
        }
        public List<ExpiryInfo> GetExpiryStatusList()
        {
            return _ExpiryStatusList;
        }

        /// <summary>
        /// Backing fields for the header colours; the properties below also push each new value
        /// into every box.
        /// </summary>
        public Color _MainHeaderForeColor = Color.White;
        public Color _MainHeaderBackColor = Color.LightGray;

        public Color MainHeaderForeColor
        {
            get { return _MainHeaderForeColor; }
            set
            {
                _MainHeaderForeColor = value;
                UpdateUnitMainHeaderColor();
            }
        }
        public Color MainHeaderBackColor
        {
            get { return _MainHeaderBackColor; }
            set
            {
                _MainHeaderBackColor = value;
                UpdateUnitMainHeaderColor();
            }
        }
        /// <summary>
        /// Copies both header colours into every unit on the canvas; every unit is expected to be a
        /// DrawItemBox. Setting the two properties one after the other runs this loop twice.
        /// </summary>
        public void UpdateUnitMainHeaderColor()
        {
            GetUnitCollection().ForEach(delegate(Drawing _Unit)
            {
                (_Unit as DrawItemBox).MainHeaderForeColor = MainHeaderForeColor;
                (_Unit as DrawItemBox).MainHeaderBackColor = MainHeaderBackColor;
            }
            );
        }

        /// <summary>
        /// Writes the floor plan header row, then, only if that command reports no error, rewrites
        /// all its sections through SaveDetails. Returns true when the header command succeeded.
        /// </summary>
        public bool SaveData()
        {
            bool _Result = false;

            string _SQL = "";
            // A new plan gets a header row filled with empty placeholder values, no building (-1)
            // and enabled (1). The existing-plan path rewrites flr_caption with its own value, so
            // the header keeps its contents and only the sections change.
            if (CurrentAutoID == -1)
            {
                _SQL = @"INSERT INTO [FloorPlan]
                               ([flr_caption]
                               ,[flr_key]
                               ,[flr_description]
                               ,[flr_index]
                               ,[flr_address]
                               ,[flr_floor]
                               ,[flr_block]
                               ,[flr_blg_auto_id]
                               ,[flr_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9)";
            }
            else
            {
                _SQL = @"UPDATE [FloorPlan]
                         set [flr_caption] = [flr_caption]
                        where _auto_id = @0";
            }

            // The flag is true only for the insert, and ResultAutoID is read only on that path, to
            // give the new sections their parent id.
            CommandInfo _Command = new CommandInfo(_SQL, CommandType.Text, CurrentAutoID == -1);
            // All ten parameters are added on both paths; the statement text decides which of them
            // it uses.
            _Command.AddParameter("@0", System.Data.DbType.Int64, CurrentAutoID);
            _Command.AddParameter("@1", System.Data.DbType.String, "");
            _Command.AddParameter("@2", System.Data.DbType.String, "");
            _Command.AddParameter("@3", System.Data.DbType.String, "");
            _Command.AddParameter("@4", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@5", System.Data.DbType.String, "");
            _Command.AddParameter("@6", System.Data.DbType.String, "");
            _Command.AddParameter("@7", System.Data.DbType.String, "");
            _Command.AddParameter("@8", System.Data.DbType.Int32, -1);
            _Command.AddParameter("@9", System.Data.DbType.Int32, 1);
            Common.DBController.Execute(_Command);

            if (!_Command.IsError)
            {
                if (CurrentAutoID == -1)
                {
                    SaveDetails(_Command.ResultAutoID);
                }
                else
                {
                    SaveDetails(CurrentAutoID);
                }
                _Result = true;
            }

            return _Result;
        }

        /// <summary>
        /// First deletes the sections queued by AddDeleteRow together with their price and
        /// extra-info rows. Then it writes every box on the canvas in collection order, so
        /// fls_index records that order (0, 1, 2, ...). A box without Info.Data was never loaded
        /// from the database and is inserted; a loaded box is updated, and its price and extra-info
        /// rows are deleted and written again from the box.
        /// </summary>
        private void SaveDetails(long pParentAutoID)
        {
            _DeletedRows.ForEach(delegate(long _AutoID)
            {
                string _DeleteSQL = string.Format("delete from FloorPlanSection where _auto_id = {0}", _AutoID);
                Common.DBController.ExecuteQuery(_DeleteSQL);

                _DeleteSQL = string.Format("delete from FloorPlanSectionPrice where flp_fls_auto_id = {0}", _AutoID);
                Common.DBController.ExecuteQuery(_DeleteSQL);

                _DeleteSQL = string.Format("delete from FloorPlanSectionExtraInfo where pex_fls_auto_id = {0}", _AutoID);
                Common.DBController.ExecuteQuery(_DeleteSQL);
            }
            );

            int _Index = 0;
            GetUnitCollection().ForEach(delegate(Drawing _Unit)
            {
                DrawItemBox _Item = (_Unit as DrawItemBox);

                string _SQL = "";
                long _AutoID = -1;
                // Info.Data is the section DataRow attached by LoadData; its absence is what marks
                // a box as new.
                if (_Item.Info.Data == null)
                {
                    _SQL = @"INSERT INTO [FloorPlanSection]
                                           ([fls_flr_auto_id]
                                           ,[fls_index]
                                           ,[fls_key]
                                           ,[fls_basecolumn]
                                           ,[fls_subcolumn]
                                           ,[fls_isvertical]
                                           ,[fls_location]
                                           ,[fls_size]
                                           ,[fls_graphic]
                                           ,[fls_description]
                                           ,[fls_allowbaseselected]
                                            ,[fls_forecolor]
                                            ,[fls_backcolor]
                                           ,[fls_enabled]
                                           ,[fls_font])
                                     VALUES
                                           (@1
                                           ,@2
                                           ,@3
                                           ,@4
                                           ,@5
                                           ,@6
                                           ,@7
                                           ,@8
                                           ,@9
                                           ,@10
                                           ,@11
                                            ,@12
                                            ,@13
                                           ,@14
                                           ,@15)";
                }
                else
                {
                    // fls_auto_id is the alias LoadData's query gives to
                    // FloorPlanSection._auto_id.
                    _AutoID = Convert.ToInt64(_Item.Info.Data["fls_auto_id"]);
                    _SQL = @"UPDATE [FloorPlanSection]
                                        set [fls_flr_auto_id] = @1
                                           ,[fls_index] = @2
                                           ,[fls_key] = @3
                                           ,[fls_basecolumn] = @4
                                           ,[fls_subcolumn] = @5
                                           ,[fls_isvertical] = @6
                                           ,[fls_location] = @7
                                           ,[fls_size] = @8
                                           ,[fls_graphic] = @9
                                           ,[fls_description] = @10
                                           ,[fls_allowbaseselected] = @11
                                            ,[fls_forecolor] = @12
                                            ,[fls_backcolor] = @13
                                           ,[fls_enabled] = @14
                                           ,[fls_font] = @15
                                        where _auto_id = @0";

                    // Old child rows are cleared here so that the inserts after the update do not
                    // duplicate them.
                    string _DeleteSQL = string.Format("delete from FloorPlanSectionPrice where flp_fls_auto_id = {0}", _AutoID);
                    Common.DBController.ExecuteQuery(_DeleteSQL);

                    _DeleteSQL = string.Format("delete from FloorPlanSectionExtraInfo where pex_fls_auto_id = {0}", _AutoID);
                    Common.DBController.ExecuteQuery(_DeleteSQL);
                }

                // The flag asks for the generated id only when inserting; _AutoID stays -1 until
                // ResultAutoID is copied in below.
                CommandInfo _Command = new CommandInfo(_SQL, CommandType.Text, _AutoID == -1);
                _Command.AddParameter("@0", System.Data.DbType.Int64, _AutoID);
                _Command.AddParameter("@1", System.Data.DbType.Int64, pParentAutoID);
                // Post-increment: the first box is stored with index 0, and the counter grows once
                // per box whether or not its command succeeds.
                _Command.AddParameter("@2", System.Data.DbType.Int32, _Index++);
                _Command.AddParameter("@3", System.Data.DbType.String, _Item.Info.Key);
                _Command.AddParameter("@4", System.Data.DbType.String, _Item.Info.BaseColumnList);
                _Command.AddParameter("@5", System.Data.DbType.String, _Item.Info.SubColumnList);
                _Command.AddParameter("@6", System.Data.DbType.Int32, _Item.Info.IsVertical ? 1 : 0);
                _Command.AddParameter("@7", System.Data.DbType.String, Common.PointFToString(_Item.CanvasLocation));
                _Command.AddParameter("@8", System.Data.DbType.String, Common.SizeFToString(_Item.CanvasSize));
                // Graphic and description are always stored empty, and enabled is always 1.
                _Command.AddParameter("@9", System.Data.DbType.Binary, DBNull.Value);
                _Command.AddParameter("@10", System.Data.DbType.String, "");
                _Command.AddParameter("@11", System.Data.DbType.Int32, _Item.Info.AllowSubKeyCaptionSelected ? 1 : 0);
                _Command.AddParameter("@12", System.Data.DbType.Int32, _Item.Info.ForeColor.ToArgb());
                _Command.AddParameter("@13", System.Data.DbType.Int32, _Item.Info.BackColor.ToArgb());
                _Command.AddParameter("@14", System.Data.DbType.Int32, 1);

                // Font stored as name,size,bold,underline,strikeout,italic with 0/1 flags, for
                // example "Arial,9,1,0,0,1" for bold italic Arial at 9 points; LoadData splits the
                // same six fields back out.
                string _Info = string.Format("{0},{1},{2},{3},{4},{5}"
                    , _Item.Info.TextFont.Name
                    , _Item.Info.TextFont.Size
                    , _Item.Info.TextFont.Bold ? 1 : 0
                    , _Item.Info.TextFont.Underline ? 1 : 0
                    , _Item.Info.TextFont.Strikeout ? 1 : 0
                    , _Item.Info.TextFont.Italic ? 1 : 0);
                _Command.AddParameter("@15", System.Data.DbType.String, _Info);

                bool _Execute = Common.DBController.Execute(_Command);
                // Child rows are written only when the section command succeeded, so a failed
                // section leaves no price or extra-info rows.
                if (_Execute)
                {
                    // One price row per paid type in the box's dictionary; an empty dictionary
                    // writes none.
                    foreach (long _Key in _Item.Info.PaidTypePrice.Keys)
                    {
                        decimal _Price = _Item.Info.PaidTypePrice[_Key].Price;
                        decimal _Deposit = _Item.Info.PaidTypePrice[_Key].Deposit;

                        string _AddSQL =
                            @"INSERT INTO [FloorPlanSectionPrice]
                                               ([flp_fls_auto_id]
                                               ,[flp_paid_type]
                                               ,[flp_price]
                                               ,[flp_deposit])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,{3})";

                        // For a new section the generated id is needed as the foreign key; it is
                        // fetched once, on the first child row.
                        if (_AutoID == -1)
                        {
                            _AutoID = _Command.ResultAutoID;
                        }
                        Common.DBController.ExecuteQuery(string.Format(_AddSQL, _AutoID, _Key, _Price, _Deposit));
                    }

                    string _AddSQLExtra =
                        @"INSERT INTO [FloorPlanSectionExtraInfo]
                                               ([pex_fls_auto_id]
                                               ,[pex_area])
                                         VALUES
                                               (@1
                                               ,@2)";

                    // Repeated here because a new box with no prices has not fetched its id in the
                    // loop above.
                    if (_AutoID == -1)
                    {
                        _AutoID = _Command.ResultAutoID;
                    }

                    // Every saved section gets exactly one extra-info row; a missing ExtraInfo is
                    // created first so the area is stored as an empty string.
                    if (_Item.Info.ExtraInfo == null) _Item.Info.ExtraInfo = new DrawItemBox.BoxExtraInfo();
                    CommandInfo _ExtraCommand = new CommandInfo(_AddSQLExtra, CommandType.Text, false);
                    _ExtraCommand.AddParameter("@1", System.Data.DbType.Int64, _AutoID);
                    _ExtraCommand.AddParameter("@2", System.Data.DbType.String, _Item.Info.ExtraInfo.Area ?? "");
                    Common.DBController.Execute(_ExtraCommand);
                }
            }
            );
        }

        /// <summary>
        /// Queues a section id for deletion; nothing is removed from the database until SaveData
        /// runs SaveDetails.
        /// </summary>
        public void AddDeleteRow(long pAutoID)
        {
            _DeletedRows.Add(pAutoID);
        }

        /// <summary>
        /// Rebuilds all boxes from the database for one floor plan and makes it the current plan.
        /// Any deletions that were still queued are discarded.
        /// </summary>
        public void LoadData(long pAutoID)
        {
            _DeletedRows = new List<long>();

            CurrentAutoID = pAutoID;
            // The inner join returns one row per section, so a plan without sections yields no
            // rows and leaves the canvas empty. Every row also repeats the FloorPlan columns.
            string _SQL = string.Format(@"select FloorPlan.*
                                        , FloorPlanSection._auto_id as fls_auto_id
                                        , FloorPlanSection.fls_index
                                        , FloorPlanSection.fls_key
                                        , FloorPlanSection.fls_basecolumn
                                        , FloorPlanSection.fls_subcolumn
                                        , FloorPlanSection.fls_isvertical
                                        , FloorPlanSection.fls_location
                                        , FloorPlanSection.fls_size
                                        , FloorPlanSection.fls_graphic
                                        , FloorPlanSection.fls_description
                                        , FloorPlanSection.fls_enabled
                                        , FloorPlanSection.fls_allowbaseselected
                                        , FloorPlanSection.fls_forecolor
                                        , FloorPlanSection.fls_backcolor
                                        , FloorPlanSection.fls_font
                                        from FloorPlan inner join FloorPlanSection on FloorPlan._auto_id = FloorPlanSection.fls_flr_auto_id
                                        where FloorPlan._auto_id = {0}
                                        ", pAutoID);
            // Existing units are removed before the query, so the canvas never mixes two plans.
            RemoveAllUnit();

            DataTable _Table = Common.DBController.Fill(_SQL);
            foreach (DataRow _Row in _Table.Rows)
            {
                DrawItemBox _Box = new DrawItemBox();

                // Location and size are text written by Common.PointFToString and SizeFToString in
                // SaveDetails; unreadable text falls back to an empty point or size.
                _Box.CanvasLocation = Common.PointFFromString(_Row["fls_location"].ToString(), PointF.Empty);
                _Box.CanvasSize = Common.SizeFFromString(_Row["fls_size"].ToString(), SizeF.Empty);

                _Box.Info = new DrawItemBox.BoxInfo();

                _Box.Info.BaseColumnList = _Row["fls_basecolumn"].ToString();
                _Box.Info.SubColumnList = _Row["fls_subcolumn"].ToString();
                _Box.Info.Key = _Row["fls_key"].ToString();
                // The 0/1 flags are parsed from text; any value other than 1 reads as false.
                _Box.Info.IsVertical = Convert.ToInt32(_Row["fls_isvertical"].ToString()) == 1;
                _Box.Info.AllowSubKeyCaptionSelected = Convert.ToInt32(_Row["fls_allowbaseselected"].ToString()) == 1;

                // The box's default colours are the fallback; a null or non-numeric colour column
                // throws inside the try and leaves both defaults in place.
                Color _ForeColor = _Box.Info.ForeColor;
                Color _BackColor = _Box.Info.BackColor;
                try
                {
                    _ForeColor = Color.FromArgb(Convert.ToInt32(_Row["fls_forecolor"]));
                    _BackColor = Color.FromArgb(Convert.ToInt32(_Row["fls_backcolor"]));
                }
                catch (Exception) { }
                _Box.Info.ForeColor = _ForeColor;
                _Box.Info.BackColor = _BackColor;

                // Reads the font text SaveDetails writes. A value with fewer than six fields, or
                // an empty font name, keeps the box's default font. A size that fails to parse
                // stays 0.
                string _Font = _Row["fls_font"].ToString();
                if (!string.IsNullOrEmpty(_Font))
                {
                    string[] _Array = _Font.Split(",".ToArray());
                    if (_Array.Length >= 6)
                    {
                        if (!string.IsNullOrEmpty(_Array[0]))
                        {
                            FontStyle _Style = FontStyle.Regular;
                            if (_Array[2] == "1") _Style |= FontStyle.Bold;
                            if (_Array[3] == "1") _Style |= FontStyle.Underline;
                            if (_Array[4] == "1") _Style |= FontStyle.Strikeout;
                            if (_Array[5] == "1") _Style |= FontStyle.Italic;

                            decimal _FontSize = 0;
                            decimal.TryParse(_Array[1], out _FontSize);

                            _Box.Info.TextFont = new Font(_Array[0], (float)_FontSize, _Style);
                        }
                    }
                }

                // Keeping the row marks the box as loaded, so SaveDetails updates this section
                // instead of inserting a new one.
                _Box.Info.Data = _Row;
                // These handlers do the status colouring, highlighting and area labels; boxes
                // built here are the ones that carry them.
                _Box.BeforeCellDraw += new EventHandler<DrawItemBox.BoxEventArgs>(OnBeforeCellDraw);
                _Box.BeforeCellTextDraw += new EventHandler<DrawItemBox.BoxEventArgs>(OnBeforeCellTextDraw);

                _Box.AfterCellDraw += new EventHandler<DrawItemBox.BoxEventArgs>(OnAfterCellDraw);

                // Prices are keyed by paid type; if two rows share a paid type, the later one
                // wins.
                _Box.Info.PaidTypePrice = new Dictionary<long, DrawItemBox.BoxInfoPrice>();
                DataTable _PriceTable = Common.DBController.Fill(string.Format("select * from FloorPlanSectionPrice where flp_fls_auto_id = {0}", _Row["fls_auto_id"]));
                foreach (DataRow _PriceRow in _PriceTable.Rows)
                {
                    _Box.Info.PaidTypePrice[Convert.ToInt64(_PriceRow["flp_paid_type"])] = new DrawItemBox.BoxInfoPrice()
                    {
                        Price = Convert.ToDecimal(_PriceRow["flp_price"])
                        ,
                        Deposit = Convert.ToDecimal(_PriceRow["flp_deposit"])
                    };
                }

                // Only the first extra-info row is read; with no row the area stays unset, and
                // OnAfterCellDraw then draws nothing.
                _Box.Info.ExtraInfo = new DrawItemBox.BoxExtraInfo();
                DataTable _TableExtraInfo = Common.DBController.Fill(string.Format("select * from FloorPlanSectionExtraInfo where pex_fls_auto_id = {0}", _Row["fls_auto_id"]));
                if (_TableExtraInfo.Rows.Count > 0)
                {
                    _Box.Info.ExtraInfo.Area = _TableExtraInfo.Rows[0]["pex_area"].ToString();
                }

                // When area labels are shown, cell text moves to the top-left so it does not
                // overlap the label, which OnAfterCellDraw draws at the bottom-right.
                if (ShowFloorplanCellSize)
                {
                    _Box.DefaultCellTextAlignment = StringAlignment.Near;
                    _Box.DefaultCellTextLineAlignment = StringAlignment.Near;
                }

                base.AddUnit(_Box, false, false);
                
            }
            // Gives the new boxes the current header colours, then triggers a repaint.
            UpdateUnitMainHeaderColor();
            this.Invalidate();
        }

        /// <summary>
        /// Paints one cell's background according to its flat's state and passes the final colours
        /// to the text drawing through e. The key is "BoxKey.CellKey", or just the cell key when
        /// the box has no key. That string must match flat_code and std_code in the loaded views,
        /// and GetHitTest and OnBeforeCellTextDraw build it the same way. Later steps override
        /// earlier ones: status colour, then reservation, then current contract with its expiry
        /// rule and contract-type colours. Two thin bars are then added for overdue flats and
        /// unbilled expenses.
        /// </summary>
        void OnBeforeCellDraw(object sender, DrawItemBox.BoxEventArgs e)
        {
            string _Key = "";
            if (!string.IsNullOrEmpty(e.Box.Info.Key))
            {
                _Key = string.Format("{0}.{1}", e.Box.Info.Key, e.FullKey);
            }
            else
            {
                _Key = string.Format("{0}", e.FullKey);
            }

            // In design mode, or when flat data drawing is switched off, the box paints with its
            // own colours.
            if (Setting.CanvasMode != Mode.ModeDesign && !NoDrawFlatData)
            {
                // A box with sub-columns whose base caption is not selectable leaves its base
                // cells unpainted; only its sub-cells get status colours.
                if (!string.IsNullOrEmpty(e.Box.Info.SubColumnList) && !e.Box.Info.AllowSubKeyCaptionSelected && !e.IsSubItem)
                {
                    return;
                }

                // Yellow on black is used only if the unrent rule is missing; LoadExpiry normally
                // supplies it.
                Color _ForeColor = Color.Yellow;
                Color _BackColor = Color.Black;
                if (_UnrentStatus != null)
                {
                    _ForeColor = _UnrentStatus.ForeColor;
                    _BackColor = _UnrentStatus.BackColor;
                }

                // A status match fills the cell at once, and its colours carry on as the final
                // ones unless a later step replaces them.
                if (GetStatusColor(_Key, ref _ForeColor, ref _BackColor))
                {
                    e.G.FillRectangle(new SolidBrush(_BackColor), e.Area);
                }

                DataRow _Row = FindFlatData(_Key);
                DataRow _ReserveRow = FindFlatReserveData(_Key);

                // A flat whose contract starts after CurrentDateTime counts as reserved and is
                // painted with the canvas-wide reserve colours.
                if (_ReserveRow != null)
                {
                    _ForeColor = ReserveForeColor;
                    _BackColor = ReserveBackColor;

                    e.G.FillRectangle(new SolidBrush(_BackColor), e.Area);
                }

                int _ExpireCount = 0;

                DateTime? _FlatOverDateTime = GetFlatOverdueDate(_Key);
                DateTime? _ExpenseOverDateTime = GetExpenseOverdueDate(_Key);

                // A contract covering CurrentDateTime starts from the rent colours. An expiry rule
                // matching its end date replaces them, and contract-type colours, when present,
                // win over both.
                if (_Row != null)
                {
                    if (_RentStatus != null)
                    {
                        _ForeColor = _RentStatus.ForeColor;
                        _BackColor = _RentStatus.BackColor;
                    }
                    if (!_Row.IsNull("flat_enddate"))
                    {
                        DateTime _EndDate = Convert.ToDateTime(_Row["flat_enddate"]);
                        ExpiryInfo _ExpiryInfo = GetExpiryInfo(_EndDate, this.CurrentDateTime);

                        if (_ExpiryInfo != null)
                        {
                            _ForeColor = _ExpiryInfo.ForeColor;
                            _BackColor = _ExpiryInfo.BackColor;
                        }
                    }

                    if (!_Row.IsNull("cot_forecolor")) _ForeColor = Color.FromArgb(Convert.ToInt32(_Row["cot_forecolor"]));
                    if (!_Row.IsNull("cot_backcolor")) _BackColor = Color.FromArgb(Convert.ToInt32(_Row["cot_backcolor"]));

                    e.G.FillRectangle(new SolidBrush(_BackColor), e.Area);

                    long _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                    // Remembers which flat row this cell showed, keyed by the same combined key.
                    e.Box.Info.KeyDataRowList[_Key] = _Row;

                    // Passing the shown contract's id leaves it out of the overdue sum, so only
                    // other ended contracts for the same code can raise the bar; with no current
                    // contract all of them count.
                    _ExpireCount = GetFlatOverdueCount(_Key, _AutoID);

                }
                else
                {
                    _ExpireCount = GetFlatOverdueCount(_Key, -1);
                }

                // The overdue bar is 4 pixels wide, inset 3 pixels from the left, top and bottom.
                // It is red unless a negative-day contract rule matches the latest overdue end
                // date, in which case that rule's back colour is used.
                if (_ExpireCount > 0)
                {
                    Color _DotBackColor = Color.Red;
                    if (_FlatOverDateTime.HasValue)
                    {
                        ExpiryInfo _ExpiryInfo = GetExpiryInfo(_FlatOverDateTime, this.CurrentDateTime, true);
                        if (_ExpiryInfo != null && _ExpiryInfo != this._UnrentStatus && _ExpiryInfo != this._RentStatus)
                        {
                            _DotBackColor = _ExpiryInfo.BackColor;
                        }
                    }
                    RectangleF _DotRect = new RectangleF(e.Area.X + 3, e.Area.Top + 3, 4, e.Area.Height - 6);
                    e.G.FillRectangle(new SolidBrush(_DotBackColor), _DotRect);
                }

                // The expense bar sits 7 pixels to the right of the overdue bar. It is drawn only
                // when an expense-scope rule matches, so a date that falls back to the rent
                // colours draws no bar.
                if (_ExpenseOverDateTime.HasValue)
                {
                    ExpiryInfo _ExpiryInfo = GetExpiryInfo(_ExpenseOverDateTime, this.CurrentDateTime, false, ExpiryScope.Expense);
                    if (_ExpiryInfo != null && _ExpiryInfo != this._UnrentStatus && _ExpiryInfo != this._RentStatus)
                    {
                        Color _DotBackColor = _ExpiryInfo.BackColor;
                        RectangleF _DotRect = new RectangleF(e.Area.X + 10, e.Area.Top + 3, 4, e.Area.Height - 6);
                        e.G.FillRectangle(new SolidBrush(_DotBackColor), _DotRect);
                    }
                }

                // Handing the colours back through e lets the box draw the cell text in the colour
                // chosen here.
                e.ForeColor = _ForeColor;
                e.BackColor = _BackColor;
            }
        }

        /// <summary>
        /// Colours for reserved flats; they are public fields and are never read from settings in
        /// this class.
        /// </summary>
        public Color ReserveForeColor = Color.White;
        public Color ReserveBackColor = Color.Black;

        /// <summary>
        /// Before cell text is drawn, it marks the highlighted cell with a translucent diagonal
        /// hatch and trims the text at the cell separator.
        /// </summary>
        void OnBeforeCellTextDraw(object sender, DrawItemBox.BoxEventArgs e)
        {
            // Only the box stored in LastHighlightBox is checked, and within it only the cell
            // whose combined key equals LastHighlightKey.
            if (e.Box == LastHighlightBox)
            {
                string _Key = "";
                if (string.IsNullOrEmpty(e.Box.Info.Key))
                {
                    _Key = e.FullKey;
                }
                else
                {
                    _Key = string.Format("{0}.{1}", e.Box.Info.Key, e.FullKey);
                }

                if (_Key == LastHighlightKey)
                {
                    // Alpha 80 out of 255 leaves the cell colour visible under the black hatch
                    // lines.
                    HatchBrush _Brush = new HatchBrush(HatchStyle.ForwardDiagonal, Color.FromArgb(80, Color.Black), Color.Transparent);
                    // One pixel is taken off the width and height so the hatch stays inside the
                    // cell border.
                    e.G.FillRectangle(_Brush, e.Area.X, e.Area.Y, e.Area.Width - 1, e.Area.Height - 1);
                }
            }

            if (!string.IsNullOrEmpty(CellSeparator))
            {
                if (e.ActualText.Contains(CellSeparator))
                {
                    // Every character of CellSeparator acts as a separator, and the first
                    // non-empty piece is kept; for example "A01|Shop" with separator "|" shows
                    // "A01". Text made only of separator characters becomes "".
                    e.ActualText = e.ActualText.Split(CellSeparator.ToArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "";
                }
            }
        }

        /// <summary>
        /// With area labels switched on, draws the box's stored area at the bottom-right of each
        /// cell in the box's font and default cell fore colour; an empty area draws nothing.
        /// </summary>
        void OnAfterCellDraw(object sender, DrawItemBox.BoxEventArgs e)
        {
            if (ShowFloorplanCellSize)
            {
                if (!string.IsNullOrEmpty(e.Box.Info.ExtraInfo.Area))
                {
                    StringFormat _Format = new StringFormat();
                    _Format.Alignment = StringAlignment.Far;
                    _Format.LineAlignment = StringAlignment.Far;
                    e.G.DrawString(e.Box.Info.ExtraInfo.Area, e.Box.Info.TextFont, new SolidBrush(e.Box.DefaultCellForeColor), new RectangleF(e.Area.X, e.Area.Y, e.Area.Width - 1, e.Area.Height - 1), _Format);
                }
            }
        }

        /// <summary>
        /// Removes every unit and repaints. Rows queued for deletion and CurrentAutoID are left as
        /// they are.
        /// </summary>
        public void ClearAllUnit()
        {
            RemoveAllUnit();
            this.Invalidate();
        }

        /// <summary>
        /// Returns the combined key of the first box, in collection order, that reports a cell
        /// under pPoint, or "" when no box does. Once a key is found, later boxes are skipped.
        /// </summary>
        public string GetHitTest(PointF pPoint, bool pIncludeSubColumn)
        {
            string _Result = "";
            GetUnitCollection().ForEach(delegate(Drawing _Unit)
            {
                if (string.IsNullOrEmpty(_Result))
                {
                    DrawItemBox _Box = (_Unit as DrawItemBox);
                    string _Key = _Box.Info.GetHitTest(pPoint, pIncludeSubColumn);
                    if (!string.IsNullOrEmpty(_Key))
                    {
                        if (!string.IsNullOrEmpty(_Box.Info.Key))
                        {
                            _Result = string.Format("{0}.{1}", _Box.Info.Key, _Key);
                        }
                        else
                        {
                            _Result = _Key;
                        }
                    }
                }
            }
            );
            return _Result;
        }

        /// <summary>
        /// Returns the flat row whose contract covers CurrentDateTime for the given code, or null
        /// when there is none or LoadFlatData has not run.
        /// </summary>
        public DataRow FindFlatData(string pKey)
        {
            DataRow _Result = null;

            if (_FlatDataView != null)
            {
                int _Index = _FlatDataView.Find(pKey);
                if (_Index >= 0)
                {
                    _Result = _FlatDataView[_Index].Row;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Same lookup in the reservation rows, whose contracts start after CurrentDateTime.
        /// </summary>
        public DataRow FindFlatReserveData(string pKey)
        {
            DataRow _Result = null;

            if (_FlatReserveDataView != null)
            {
                int _Index = _FlatReserveDataView.Find(pKey);
                if (_Index >= 0)
                {
                    _Result = _FlatReserveDataView[_Index].Row;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Re-runs the flat queries for the current plan and date, for example after a contract
        /// changes; the boxes themselves are kept.
        /// </summary>
        public void RefreshFlatData()
        {
            LoadFlatData(CurrentAutoID, CurrentDateTime);
        }
        /// <summary>
        /// Fills four lookup sets for one date: contracts in force on that date, contracts starting
        /// after it, ended contracts with unbilled floor plan expenses, and all unbilled expenses.
        /// Each is viewed with flat_code as the sort key, so Find can look up the combined cell
        /// key. The date is written into the SQL text as yyyy/MM/dd.
        /// </summary>
        public void LoadFlatData(long pAutoID, DateTime pDate)
        {
            CurrentDateTime = pDate;

            // The start and end dates are both inclusive: a contract ending on pDate still counts
            // as current.
            string _SQL = string.Format(@"select Flat.*
                                        , ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor
                                        from Flat 
                                        left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                        where ('{0}' >= flat_startdate and '{0}' <= flat_enddate) 
                                        and flat_flr_auto_id = {1}
                                        order by flat_startdate, flat_enddate", pDate.ToString("yyyy/MM/dd"), pAutoID);
            _FlatDataTable = Common.DBController.Fill(_SQL);

            _FlatDataView = new DataView(_FlatDataTable);
            _FlatDataView.Sort = "flat_code";

            _SQL = string.Format(@"select Flat.*
                                        , ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor
                                        from Flat 
                                        left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                        where (flat_startdate > '{0}') 
                                        and flat_flr_auto_id = {1}
                                        order by flat_startdate, flat_enddate", pDate.ToString("yyyy/MM/dd"), pAutoID);
            _FlatReserveDataTable = Common.DBController.Fill(_SQL);

            _FlatReserveDataView = new DataView(_FlatReserveDataTable);
            _FlatReserveDataView.Sort = "flat_code";

            // The filter on FloorPlanExpense drops rows without an expense, because their
            // flx_inv_auto_id is null. So only ended flats with an expense whose invoice id is 0
            // or less appear, once per such expense. This query is not limited to the current
            // floor plan.
            _FlatOverdueDataTable = Common.DBController.Fill(string.Format(@"select Flat._auto_id, Flat.flat_code, Flat.flat_enddate
                                                                                from Flat
                                                                                left join FloorPlanExpense on FloorPlanExpense.flx_flat_auto_id = Flat._auto_id
	                                                                            where FloorPlanExpense.flx_inv_auto_id <= 0
	                                                                            and Flat.flat_enddate <= '{0}'
                                                                                order by Flat.flat_enddate desc
	                                                                            ", pDate.ToString("yyyy/MM/dd")));
            _FlatOverDataView = new DataView(_FlatOverdueDataTable);
            _FlatOverDataView.Sort = "flat_code";

            // Both expense sources are reshaped to the same columns, with type 1 for FlatExpense
            // and type 2 for FloorPlanExpense, so Merge can combine them into one table.
            string _Query1 = @"select 1 as type, exp_flat_auto_id as flat_auto_id, flat_code, exp_date as start_date, exp_remark as remark, exp_amount as amount from FlatExpense
                            inner join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                            where exp_inv_auto_id <= 0";

            string _Query2 = @"select 2 as type, flx_flat_auto_id as flat_auto_id, flat_code, flx_datetime as start_date, flx_remark as remark, flx_price as amount from FloorPlanExpense
                            inner join Flat on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                            where flx_inv_auto_id <= 0";

            _ExpenseOverdueDataTable = Common.DBController.Fill(_Query1);
            _ExpenseOverdueDataTable.Merge(Common.DBController.Fill(_Query2));

            // The merged table is copied out in start_date order before it gets its flat_code
            // index.
            DataView _TemporayView = new DataView(_ExpenseOverdueDataTable);
            _TemporayView.Sort = "start_date";
            _ExpenseOverdueDataTable = _TemporayView.ToTable();

            _ExpenseOverDataView = new DataView(_ExpenseOverdueDataTable);
            _ExpenseOverDataView.Sort = "flat_code";
        }
        

        /// <summary>
        /// Sums _auto_id over the overdue rows for the flat code, optionally leaving out one
        /// contract id, and returns that sum; callers only test whether it is above zero. No
        /// matching rows give a DBNull sum, whose text fails to parse, so 0 is returned. The
        /// overdue table must already be loaded by LoadFlatData.
        /// </summary>
        public int GetFlatOverdueCount(string pFlatCode, long pAutoID)
        {
            int _Result = 0;

            object _Value = 0;

            if (pAutoID == -1)
                _Value = _FlatOverdueDataTable.Compute("sum(_auto_id)", string.Format("flat_code = '{0}'", pFlatCode));
            else
                _Value = _FlatOverdueDataTable.Compute("sum(_auto_id)", string.Format("_auto_id <> {0} and flat_code = '{1}'", pAutoID, pFlatCode));

            if (int.TryParse(_Value.ToString(), out _Result))
            {
                return _Result;
            }
            return 0;
        }

        /// <summary>
        /// End date of an overdue row for the code, or null when there is none. Any exception is
        /// swallowed, including calls made before LoadFlatData has built the view.
        /// </summary>
        public DateTime? GetFlatOverdueDate(string pFlatCode)
        {
            DateTime? _Result = null;

            try
            {
                int _Index = _FlatOverDataView.Find(pFlatCode);
                if (_Index >= 0)
                {
                    if (!_FlatOverDataView[_Index].Row.IsNull("flat_enddate"))
                    {
                        _Result = Convert.ToDateTime(_FlatOverDataView[_Index]["flat_enddate"]);
                    }
                }
            }
            catch (Exception) { }

            return _Result;
        }

        /// <summary>
        /// Start date of an unbilled expense for the code, or null when there is none; errors are
        /// swallowed as in GetFlatOverdueDate.
        /// </summary>
        public DateTime? GetExpenseOverdueDate(string pFlatCode)
        {
            DateTime? _Result = null;

            try
            {
                int _Index = _ExpenseOverDataView.Find(pFlatCode);
                if (_Index >= 0)
                {
                    if (!_ExpenseOverDataView[_Index].Row.IsNull("start_date"))
                    {
                        _Result = Convert.ToDateTime(_ExpenseOverDataView[_Index]["start_date"]);
                    }
                }
            }
            catch (Exception) { }

            return _Result;
        }

        /// <summary>
        /// Chooses the colour rule for a date. No date gives the unrent rule. With a date, the
        /// first rule of the requested scope whose shifted reference date is on or after the end
        /// date is used; if none matches, the rent rule is used. Example with rules -7, 0 and 30
        /// days and an end date five days after pCurrentDate: -7 and 0 both fall before it, and 30
        /// is the first that reaches it. With pNegativeOnly the search stops at the first rule with
        /// Days of 0 or more; this works because the list is sorted by days.
        /// </summary>
        public ExpiryInfo GetExpiryInfo(DateTime? pEndDate, DateTime pCurrentDate, bool pNegativeOnly = false, ExpiryScope pScope = ExpiryScope.Contract)
        {
            ExpiryInfo _Result = _UnrentStatus;

            if (pEndDate.HasValue)
            {
                _Result = _RentStatus;

                foreach (ExpiryInfo _ExpiryInfo in _ExpiryStatusList)
                {
                    if (_ExpiryInfo.Scope == pScope)
                    {
                        if (pNegativeOnly && _ExpiryInfo.Days >= 0)
                            break;

                        DateTime _Date = _ExpiryInfo.GetExpiryDate(pCurrentDate);
                        if (_Date >= pEndDate)
                        {
                            _Result = _ExpiryInfo;
                            break;
                        }
                    }
                }
            }

            return _Result;
        }

        /// <summary>
        /// Rebuilds the rule list from the Expiry table. exy_type 1 is the rent rule, 0 the unrent
        /// rule, and anything else an expiry rule. If several rows share type 0 or 1, the last one
        /// read wins. If the table has no such row, the earlier rent or unrent object stays in
        /// place.
        /// </summary>
        public void LoadExpiry()
        {
            string _SQL = @"select * from Expiry order by exy_type, exy_days, exy_name";
            DataTable _Table = Common.DBController.Fill(_SQL);

            _ExpiryStatusList.Clear();
            foreach (DataRow _Row in _Table.Rows)
            {
                ExpiryInfo _Expiry = new ExpiryInfo()
                {
                    Type = ExpiryType.Rent
                    ,
                    Days = Convert.ToInt32(_Row["exy_days"])
                    ,
                    ForeColor = Color.FromArgb(Convert.ToInt32(_Row["exy_forecolor"]))
                    ,
                    BackColor = Color.FromArgb(Convert.ToInt32(_Row["exy_backcolor"]))
                    ,
                    Name = _Row["exy_name"].ToString()
                    ,
                    Scope = (ExpiryScope)(Convert.ToInt32(memdb.main.GetValue(_Row, "exy_scope", 0)))
                };
                if (Convert.ToInt32(_Row["exy_type"]) == 1)
                {
                    _Expiry.Type = ExpiryType.Rent;
                    _RentStatus = _Expiry;
                }
                else if (Convert.ToInt32(_Row["exy_type"]) == 0)
                {
                    _Expiry.Type = ExpiryType.Unrent;
                    _UnrentStatus = _Expiry;

                }
                else
                {
                    _Expiry.Type = ExpiryType.Expiry;
                    _ExpiryStatusList.Add(_Expiry);
                }
            }
        }

        /// <summary>
        /// A stand-alone version of GetExpiryInfo that reads the Expiry rows for one scope on every
        /// call and keeps no state. It has no negative-only option. With no end date, the
        /// comparison with null is false, so the unrent rule, which may be null, is returned. With
        /// a date and no matching rule, the rent rule is returned, and it is null when no rent row
        /// exists for that scope.
        /// </summary>
        public static ExpiryInfo CheckExpiryInfo(DateTime? pEndDate, DateTime pCurrentDate, ExpiryScope pScope)
        {
            ExpiryInfo _Result = null;

            ExpiryInfo _RentStatus = null;
            ExpiryInfo _UnrentStatus = null;
            List<ExpiryInfo> _ExpiryStatusList = new List<ExpiryInfo>();

            string _SQL = string.Format(@"select * from Expiry 
                                            where exy_scope = {0}
                                            order by exy_type, exy_days, exy_name", (int)pScope);
            DataTable _Table = Common.DBController.Fill(_SQL);

            foreach (DataRow _Row in _Table.Rows)
            {
                ExpiryInfo _Expiry = new ExpiryInfo()
                {
                    Type = ExpiryType.Rent
                    ,
                    Days = Convert.ToInt32(_Row["exy_days"])
                    ,
                    ForeColor = Color.FromArgb(Convert.ToInt32(_Row["exy_forecolor"]))
                    ,
                    BackColor = Color.FromArgb(Convert.ToInt32(_Row["exy_backcolor"]))
                    ,
                    Name = _Row["exy_name"].ToString()
                    ,
                    Scope = (ExpiryScope)(Convert.ToInt32(memdb.main.GetValue(_Row, "exy_scope", 0)))
                };
                if (Convert.ToInt32(_Row["exy_type"]) == 1)
                {
                    _Expiry.Type = ExpiryType.Rent;
                    _RentStatus = _Expiry;
                }
                else if (Convert.ToInt32(_Row["exy_type"]) == 0)
                {
                    _Expiry.Type = ExpiryType.Unrent;
                    _UnrentStatus = _Expiry;

                }
                else
                {
                    _Expiry.Type = ExpiryType.Expiry;
                    _ExpiryStatusList.Add(_Expiry);
                }
            }

            if (!pEndDate.HasValue)
                _Result = _UnrentStatus;
            else
                _Result = _RentStatus;

            foreach (ExpiryInfo _ExpiryInfo in _ExpiryStatusList)
            {
                DateTime _Date = _ExpiryInfo.GetExpiryDate(pCurrentDate);
                if (_Date >= pEndDate)
                {
                    _Result = _ExpiryInfo;
                    break;
                }
            }

            return _Result;
        }

        /// <summary>
        /// Draws the whole canvas into a new bitmap that the caller must dispose. The units'
        /// bounding box is widened to at least 500 by 500, and the bitmap spans from the origin to
        /// its far edge plus 100 pixels. For example, bounds at X 50 with width 300 give width 500
        /// and a bitmap 650 pixels wide. pArea is passed to DrawArea as given.
        /// </summary>
        public Bitmap GetBitmap(Rectangle pArea)
        {
            RectangleF _RectangleArea = GetSelectedAreaRect(GetUnitCollection());

            if (_RectangleArea.Width < 500) _RectangleArea.Width = 500;
            if (_RectangleArea.Height < 500) _RectangleArea.Height = 500;

            Bitmap _Bitmap = new Bitmap(Convert.ToInt32(_RectangleArea.X) + Convert.ToInt32(_RectangleArea.Width) + 100, Convert.ToInt32(_RectangleArea.Y) + Convert.ToInt32(_RectangleArea.Height) + 100);

            using (Graphics _G = Graphics.FromImage(_Bitmap))
            {
                _G.CompositingQuality = CompositingQuality.HighQuality;
                _G.InterpolationMode = InterpolationMode.HighQualityBilinear;
                _G.SmoothingMode = SmoothingMode.AntiAlias;

                DrawArea(_G, pArea, false);

            }
            return _Bitmap;
        }

        /// <summary>
        /// Reads a file written by ExportTo and adds its boxes to those already on the canvas;
        /// nothing is cleared first. Entries that DrawItemBox.Deserialize turns into null are
        /// skipped.
        /// </summary>
        public void ImportFrom(string pFile)
        {
            List<byte[]> _Result = new List<byte[]>();
            //Open the file.
            using (FileStream _FS = File.Open(pFile, FileMode.Open))
            {
                BinaryFormatter _Formatter = new BinaryFormatter();
                _Formatter.Binder = new ImportBinder();
                // The binder rejects any type other than the byte-array forms before
                // deserialization builds it.
                object _Decode = _Formatter.Deserialize(_FS);
                _Result = _Decode as List<byte[]>;
            }

            _Result.ForEach(delegate(byte[] _Item)
            {
                DrawItemBox _Box = DrawItemBox.Deserialize(_Item);
                if (_Box != null)
                {
                    base.AddUnit(_Box, false, false);
                }
            });

            base.InvalidateOptimized(false);
        }
        /// <summary>
        /// Serializes each box to its own byte array and writes the list as one BinaryFormatter
        /// stream, replacing any existing file. Every unit is expected to be a DrawItemBox. A
        /// confirmation message follows once the file is written.
        /// </summary>
        public void ExportTo(string pFile)
        {
            List<byte[]> _Result = new List<byte[]>();
            GetUnitCollection().ForEach(delegate(Drawing _Unit)
            {
                DrawItemBox _Box = _Unit as DrawItemBox;
                byte[] _Data = _Box.Serialize();
                _Result.Add(_Data);
            });

            using (FileStream _FS = File.Create(pFile))
            {
                BinaryFormatter _Formatter = new BinaryFormatter();
                _Formatter.Serialize(_FS, _Result);
                _FS.Flush();
                _FS.Close();
            }
            Common.ShowMessage("平面已儲存。", EvlaViaCore.General.Message.MessageType.Information);
        }

        /// <summary>
        /// Disposes the designer container when the control is disposed explicitly, then lets the
        /// base canvas release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the component container and scales the control by font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
