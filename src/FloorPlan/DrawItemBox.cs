using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

using EvlaViaDrawing.Unit;

namespace rental.FloorPlan
{
    /// <summary>
    /// One box of units on the floor plan. The box is a row of cells, one for each entry of
    /// BaseColumnList ("A,B,C"), laid out left to right, or top to bottom when IsVertical. With a
    /// SubColumnList ("1,2,3") every base cell becomes a header (the main key) and the sub cells
    /// follow it: below it in a horizontal box, to its right in a vertical one. A sub cell's key is
    /// its base key followed by its sub key, e.g. "A" and "1" give "A1".
    /// </summary>
    public class DrawItemBox : Drawing
    {
        /// <summary>
        /// The price and deposit of one paid type (PaidType as long: 1 daily, 2 monthly, 3 yearly).
        /// </summary>
        public class BoxInfoPrice
        {
            public decimal Price = 0;
            public decimal Deposit = 0;
        }

        /// <summary>
        /// Saved in FloorPlanSectionExtraInfo.
        /// </summary>
        public class BoxExtraInfo
        {
            public string Area = "";
        }

        /// <summary>
        /// One cell being drawn. Handlers may paint on G, change ForeColor and BackColor (the text
        /// colour and the fill used for the text pass) and ActualText (the text drawn).
        /// </summary>
        public class BoxEventArgs : EventArgs
        {
            public DrawItemBox Box = null;
            public Graphics G = null;
            public RectangleF Area = RectangleF.Empty;
            /// <summary>
            /// The cell key inside the box: the base key, or base key plus sub key for a sub cell.
            /// </summary>
            public string FullKey = "";
            public string BaseKey = "";
            public string SubKey = "";
            public bool IsSubItem = false;
            public Color ForeColor = Color.Black;
            public Color BackColor = Color.White;
            public string ActualText = "";
        }

        /// <summary>
        /// What the floor plan stores of a box (FloorPlanSection and its price and extra rows). It
        /// is the object edited in the property grid.
        /// </summary>
        public class BoxInfo
        {
            internal DrawItemBox Owner = null;

            [Category("平面圖"), DisplayName("區域編號"), Description("格內編號前加上的區域編號，例如 A 得出 A.101。")]
            public string Key { get; set; } = "";

            [Category("平面圖"), DisplayName("主欄"), Description("以逗號分隔的格內編號，例如 101,102,103。")]
            public string BaseColumnList { get; set; } = "";

            [Category("平面圖"), DisplayName("副欄"), Description("以逗號分隔的副欄編號，每個主欄之下各有一組。")]
            public string SubColumnList { get; set; } = "";

            [Category("平面圖"), DisplayName("直向排列")]
            public bool IsVertical { get; set; } = false;

            [Category("平面圖"), DisplayName("可選主欄"), Description("有副欄時，主欄是否亦可選取。")]
            public bool AllowSubKeyCaptionSelected { get; set; } = false;

            [Category("外觀"), DisplayName("字體顏色")]
            public Color ForeColor { get; set; } = Color.Black;

            [Category("外觀"), DisplayName("背景顏色")]
            public Color BackColor { get; set; } = Color.White;

            [Category("外觀"), DisplayName("字體")]
            public Font TextFont { get; set; } = new Font("Microsoft JhengHei UI", 9F);

            /// <summary>
            /// The row the box was loaded from; null for a box never saved.
            /// </summary>
            [Browsable(false)]
            public DataRow Data { get; set; } = null;

            [Browsable(false)]
            public Dictionary<long, BoxInfoPrice> PaidTypePrice { get; set; } = new Dictionary<long, BoxInfoPrice>();

            [Browsable(false)]
            public BoxExtraInfo ExtraInfo { get; set; } = new BoxExtraInfo();

            /// <summary>
            /// The contract row last drawn in each cell, by cell key as the canvas builds it.
            /// </summary>
            [Browsable(false)]
            public Dictionary<string, DataRow> KeyDataRowList { get; set; } = new Dictionary<string, DataRow>();

            public string[] GetBaseColumns()
            {
                return SplitList(BaseColumnList);
            }

            public string[] GetSubColumns()
            {
                return SplitList(SubColumnList);
            }

            private static string[] SplitList(string pList)
            {
                if (string.IsNullOrEmpty(pList)) return new string[0];
                return pList.Split(",".ToArray());
            }

            /// <summary>
            /// True when the key is one of the base columns.
            /// </summary>
            public bool IsMainKey(string pKey)
            {
                return GetBaseColumns().Contains(pKey);
            }

            /// <summary>
            /// The cell key under the point, or "". With pIncludeSubColumn false a point on a sub
            /// cell gives its base key.
            /// </summary>
            public string GetHitTest(PointF pPoint, bool pIncludeSubColumn)
            {
                string _Result = "";
                if (Owner == null) return _Result;

                foreach (CellInfo _Cell in Owner.GetCells())
                {
                    if (_Cell.Area.Contains(pPoint))
                    {
                        if (_Cell.IsSubItem && !pIncludeSubColumn)
                            _Result = _Cell.BaseKey;
                        else
                            _Result = _Cell.FullKey;
                        break;
                    }
                }
                return _Result;
            }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Key) ? BaseColumnList : Key;
            }
        }

        /// <summary>
        /// A cell of the box and where it lies on the canvas.
        /// </summary>
        public class CellInfo
        {
            public RectangleF Area;
            public string BaseKey = "";
            public string SubKey = "";
            public string FullKey = "";
            public bool IsSubItem = false;
        }

        public event EventHandler<BoxEventArgs> BeforeCellDraw;
        public event EventHandler<BoxEventArgs> BeforeCellTextDraw;
        public event EventHandler<BoxEventArgs> AfterCellDraw;

        private BoxInfo _Info = null;

        /// <summary>
        /// Setting the info makes it belong to this box, so its GetHitTest works on this box.
        /// </summary>
        public BoxInfo Info
        {
            get { return _Info; }
            set
            {
                _Info = value;
                if (_Info != null) _Info.Owner = this;
            }
        }

        /// <summary>
        /// The colours of the header cells (the base cells of a box with sub columns).
        /// </summary>
        public Color MainHeaderForeColor = Color.White;
        public Color MainHeaderBackColor = Color.LightGray;

        public StringAlignment DefaultCellTextAlignment = StringAlignment.Center;
        public StringAlignment DefaultCellTextLineAlignment = StringAlignment.Center;

        /// <summary>
        /// The box's own text colour.
        /// </summary>
        public Color DefaultCellForeColor
        {
            get { return Info != null ? Info.ForeColor : Color.Black; }
        }

        public DrawItemBox()
        {
            Info = new BoxInfo();
        }

        /// <summary>
        /// Splits the box area among the cells. Base cells share the length of the box equally; a
        /// base cell with sub cells gives each of them (and its header) an equal share of the
        /// thickness.
        /// </summary>
        public List<CellInfo> GetCells()
        {
            var _Result = new List<CellInfo>();
            string[] _BaseList = Info.GetBaseColumns();
            string[] _SubList = Info.GetSubColumns();
            if (_BaseList.Length == 0) return _Result;

            RectangleF _Area = CanvasArea;
            float _Step = (Info.IsVertical ? _Area.Height : _Area.Width) / _BaseList.Length;
            int _Parts = _SubList.Length + 1;
            float _SubStep = (Info.IsVertical ? _Area.Width : _Area.Height) / _Parts;

            for (int i = 0; i < _BaseList.Length; i++)
            {
                RectangleF _BaseArea = Info.IsVertical
                    ? new RectangleF(_Area.X, _Area.Y + _Step * i, _Area.Width, _Step)
                    : new RectangleF(_Area.X + _Step * i, _Area.Y, _Step, _Area.Height);

                if (_SubList.Length == 0)
                {
                    _Result.Add(new CellInfo() { Area = _BaseArea, BaseKey = _BaseList[i], FullKey = _BaseList[i] });
                    continue;
                }

                for (int j = 0; j < _Parts; j++)
                {
                    RectangleF _CellArea = Info.IsVertical
                        ? new RectangleF(_BaseArea.X + _SubStep * j, _BaseArea.Y, _SubStep, _BaseArea.Height)
                        : new RectangleF(_BaseArea.X, _BaseArea.Y + _SubStep * j, _BaseArea.Width, _SubStep);
                    if (j == 0)
                    {
                        _Result.Add(new CellInfo() { Area = _CellArea, BaseKey = _BaseList[i], FullKey = _BaseList[i] });
                    }
                    else
                    {
                        _Result.Add(new CellInfo()
                        {
                            Area = _CellArea,
                            BaseKey = _BaseList[i],
                            SubKey = _SubList[j - 1],
                            FullKey = _BaseList[i] + _SubList[j - 1],
                            IsSubItem = true
                        });
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Each cell: the fill in the back colour BeforeCellDraw picks, BeforeCellDraw,
        /// BeforeCellTextDraw, the text, the border, then AfterCellDraw.
        /// </summary>
        public override void Draw(Graphics pGraphics)
        {
            RectangleF _Area = CanvasArea;
            List<CellInfo> _Cells = GetCells();

            if (_Cells.Count == 0)
            {
                using (var _Brush = new SolidBrush(Info.BackColor)) pGraphics.FillRectangle(_Brush, _Area);
                using (var _Pen = new Pen(Info.ForeColor)) pGraphics.DrawRectangle(_Pen, _Area.X, _Area.Y, _Area.Width, _Area.Height);
                return;
            }

            bool _HasSub = Info.GetSubColumns().Length > 0;
            foreach (CellInfo _Cell in _Cells)
            {
                bool _IsHeader = _HasSub && !_Cell.IsSubItem;
                var _Args = new BoxEventArgs()
                {
                    Box = this,
                    G = pGraphics,
                    Area = _Cell.Area,
                    FullKey = _Cell.FullKey,
                    BaseKey = _Cell.BaseKey,
                    SubKey = _Cell.SubKey,
                    IsSubItem = _Cell.IsSubItem,
                    ForeColor = _IsHeader ? MainHeaderForeColor : Info.ForeColor,
                    BackColor = _IsHeader ? MainHeaderBackColor : Info.BackColor,
                    ActualText = _Cell.IsSubItem ? _Cell.SubKey : _Cell.BaseKey
                };

                // The cell is filled with the back colour BeforeCellDraw chooses (e.g. the unrent
                // status, which the canvas sets without painting), found first on a scratch
                // surface, so what the handler then paints (fills, stripes) stays on top of it.
                Color _Fill = _Args.BackColor;
                if (BeforeCellDraw != null)
                {
                    using (var _Scratch = new Bitmap(1, 1))
                    using (var _ScratchGraphics = Graphics.FromImage(_Scratch))
                    {
                        var _Probe = new BoxEventArgs()
                        {
                            Box = this, G = _ScratchGraphics, Area = _Cell.Area, FullKey = _Cell.FullKey, BaseKey = _Cell.BaseKey,
                            SubKey = _Cell.SubKey, IsSubItem = _Cell.IsSubItem, ForeColor = _Args.ForeColor, BackColor = _Args.BackColor,
                            ActualText = _Args.ActualText
                        };
                        BeforeCellDraw(this, _Probe);
                        _Fill = _Probe.BackColor;
                    }
                }
                using (var _Brush = new SolidBrush(_Fill)) pGraphics.FillRectangle(_Brush, _Cell.Area);

                BeforeCellDraw?.Invoke(this, _Args);
                BeforeCellTextDraw?.Invoke(this, _Args);

                if (!string.IsNullOrEmpty(_Args.ActualText))
                {
                    using (var _Format = new StringFormat())
                    using (var _Brush = new SolidBrush(_Args.ForeColor))
                    {
                        _Format.Alignment = DefaultCellTextAlignment;
                        _Format.LineAlignment = DefaultCellTextLineAlignment;
                        pGraphics.DrawString(_Args.ActualText, Info.TextFont, _Brush, _Cell.Area, _Format);
                    }
                }

                using (var _Pen = new Pen(Info.ForeColor))
                {
                    pGraphics.DrawRectangle(_Pen, _Cell.Area.X, _Cell.Area.Y, _Cell.Area.Width, _Cell.Area.Height);
                }

                AfterCellDraw?.Invoke(this, _Args);
            }
        }

        /// <summary>
        /// The layout of the box (place, size, columns, colours, font, prices and area) as bytes,
        /// the form ExportTo writes and Deserialize reads.
        /// </summary>
        public byte[] Serialize()
        {
            using (var _Stream = new MemoryStream())
            using (var _Writer = new BinaryWriter(_Stream))
            {
                _Writer.Write("DrawItemBox1");
                _Writer.Write(CanvasLocation.X);
                _Writer.Write(CanvasLocation.Y);
                _Writer.Write(CanvasSize.Width);
                _Writer.Write(CanvasSize.Height);
                _Writer.Write(Info.Key ?? "");
                _Writer.Write(Info.BaseColumnList ?? "");
                _Writer.Write(Info.SubColumnList ?? "");
                _Writer.Write(Info.IsVertical);
                _Writer.Write(Info.AllowSubKeyCaptionSelected);
                _Writer.Write(Info.ForeColor.ToArgb());
                _Writer.Write(Info.BackColor.ToArgb());
                _Writer.Write(Info.TextFont.Name);
                _Writer.Write(Info.TextFont.Size);
                _Writer.Write((int)Info.TextFont.Style);
                _Writer.Write(Info.ExtraInfo != null ? (Info.ExtraInfo.Area ?? "") : "");
                _Writer.Write(Info.PaidTypePrice.Count);
                foreach (var _Item in Info.PaidTypePrice)
                {
                    _Writer.Write(_Item.Key);
                    _Writer.Write(_Item.Value.Price);
                    _Writer.Write(_Item.Value.Deposit);
                }
                _Writer.Flush();
                return _Stream.ToArray();
            }
        }

        /// <summary>
        /// A new, unsaved box from Serialize's bytes; null when the bytes cannot be read.
        /// </summary>
        public static DrawItemBox Deserialize(byte[] pData)
        {
            if (pData == null) return null;
            try
            {
                using (var _Stream = new MemoryStream(pData))
                using (var _Reader = new BinaryReader(_Stream))
                {
                    if (_Reader.ReadString() != "DrawItemBox1") return null;

                    var _Box = new DrawItemBox();
                    float _X = _Reader.ReadSingle();
                    float _Y = _Reader.ReadSingle();
                    float _Width = _Reader.ReadSingle();
                    float _Height = _Reader.ReadSingle();
                    _Box.CanvasLocation = new PointF(_X, _Y);
                    _Box.CanvasSize = new SizeF(_Width, _Height);
                    _Box.Info.Key = _Reader.ReadString();
                    _Box.Info.BaseColumnList = _Reader.ReadString();
                    _Box.Info.SubColumnList = _Reader.ReadString();
                    _Box.Info.IsVertical = _Reader.ReadBoolean();
                    _Box.Info.AllowSubKeyCaptionSelected = _Reader.ReadBoolean();
                    _Box.Info.ForeColor = Color.FromArgb(_Reader.ReadInt32());
                    _Box.Info.BackColor = Color.FromArgb(_Reader.ReadInt32());
                    string _FontName = _Reader.ReadString();
                    float _FontSize = _Reader.ReadSingle();
                    FontStyle _FontStyle = (FontStyle)_Reader.ReadInt32();
                    _Box.Info.TextFont = new Font(_FontName, _FontSize, _FontStyle);
                    _Box.Info.ExtraInfo = new BoxExtraInfo() { Area = _Reader.ReadString() };
                    int _Count = _Reader.ReadInt32();
                    for (int i = 0; i < _Count; i++)
                    {
                        long _Key = _Reader.ReadInt64();
                        decimal _Price = _Reader.ReadDecimal();
                        decimal _Deposit = _Reader.ReadDecimal();
                        _Box.Info.PaidTypePrice[_Key] = new BoxInfoPrice() { Price = _Price, Deposit = _Deposit };
                    }
                    return _Box;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
