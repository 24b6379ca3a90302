// Stand-in for the maker's EvlaViaDrawing library: the canvas that holds, draws, selects and moves units.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvlaViaDrawing.Canvas;

namespace EvlaViaDrawing.Unit
{
    /// <summary>
    /// A scrolling surface of units on a grid of guide lines. Units keep their places in canvas
    /// units; Ctrl + mouse wheel zooms. MouseDown, MouseMove, MouseUp, MouseClick and ItemClicked
    /// give the pointer in canvas units, so it can be compared with the units' areas directly.
    /// </summary>
    public class Canvas : UserControl
    {
        private const float GridStep = 20f;
        private const float PlaceGap = 10f;
        private const float MinUnitSize = 5f;
        private const float HandleSize = 7f;
        private const float MinZoom = 0.25f;
        private const float MaxZoom = 4f;

        private enum DragKind { None, Move, Resize, Band, Pan }

        private readonly List<Drawing> _Units = new List<Drawing>();
        private readonly List<Drawing> _Selected = new List<Drawing>();
        private RectangleF _SelectedArea = RectangleF.Empty;
        private float _Zoom = 1f;
        private bool _DrawBackground = true;
        private Cursor _DefaultCursor = Cursors.Default;

        private DragKind _Drag = DragKind.None;
        private bool _Dragged;
        private Point _DownPoint;
        private Point _DownScroll;
        private PointF _DragStart;
        private PointF _DragLast;
        private Drawing _ResizeUnit;
        private RectangleF _Band;

        public Canvas()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Setting = new CanvasSetting();
        }

        /// <summary>
        /// Raised whenever the set of selected units changes.
        /// </summary>
        public event EventHandler UnitSelected;

        /// <summary>
        /// Raised on a click of any button that did not drag, with the unit under the pointer or
        /// null.
        /// </summary>
        public event EventHandler<ItemClickedArgs> ItemClicked;

        public CanvasSetting Setting { get; private set; }

        /// <summary>
        /// When true, dragging on an empty place scrolls the view instead of drawing a selection
        /// rectangle.
        /// </summary>
        public bool ControlMovingMode { get; set; }

        /// <summary>
        /// When true, painting skips the units outside the visible part of the canvas.
        /// </summary>
        public bool DrawVisibleOnly { get; set; }

        /// <summary>
        /// When true, design mode writes the location and size of the selection above it.
        /// </summary>
        public bool ShowUnitStatus { get; set; }

        public Color SelectionColor { get; set; } = Color.DodgerBlue;

        /// <summary>
        /// The colour of the resize handle at the bottom-right corner of a selected unit.
        /// </summary>
        public Color SelectionCornerColor { get; set; } = Color.DodgerBlue;

        /// <summary>
        /// The cursor shown while the pointer is not over a handle or a selected unit in design
        /// mode.
        /// </summary>
        public new Cursor DefaultCursor
        {
            get { return _DefaultCursor; }
            set
            {
                _DefaultCursor = value ?? Cursors.Default;
                if (_Drag == DragKind.None) Cursor = _DefaultCursor;
            }
        }

        /// <summary>
        /// Adds a unit on top of the others. pFindPlace moves it to the first free place from the
        /// top-left of the view; pSelect makes it the only selected unit.
        /// </summary>
        public void AddUnit(Drawing pUnit, bool pFindPlace, bool pSelect)
        {
            if (pUnit == null || _Units.Contains(pUnit)) return;

            if (pFindPlace) pUnit.CanvasLocation = FindFreePlace(pUnit.CanvasSize);
            _Units.Add(pUnit);
            if (pSelect) SetSelection(new List<Drawing> { pUnit });
            UpdateExtent();
        }

        public void RemoveAllUnit()
        {
            _Units.Clear();
            SetSelection(new List<Drawing>());
            UpdateExtent();
        }

        public void RemoveSelectedUnit()
        {
            _Units.RemoveAll(_Unit => _Selected.Contains(_Unit));
            SetSelection(new List<Drawing>());
            UpdateExtent();
        }

        /// <summary>
        /// A copy of the units in drawing order (bottom first).
        /// </summary>
        public List<Drawing> GetUnitCollection()
        {
            return new List<Drawing>(_Units);
        }

        /// <summary>
        /// A copy of the selected units in the order they were selected.
        /// </summary>
        public List<Drawing> GetSelectedUnitCollection()
        {
            return new List<Drawing>(_Selected);
        }

        /// <summary>
        /// The smallest rectangle around the given units, or an empty one for no units.
        /// </summary>
        public RectangleF GetSelectedAreaRect(List<Drawing> pUnits)
        {
            RectangleF result = RectangleF.Empty;
            bool first = true;
            foreach (Drawing unit in pUnits)
            {
                result = first ? unit.CanvasArea : RectangleF.Union(result, unit.CanvasArea);
                first = false;
            }
            return result;
        }

        /// <summary>
        /// Recomputes the selection frame and the scroll size after units were moved or resized in
        /// code.
        /// </summary>
        public void RefreshSelectedArea()
        {
            _SelectedArea = GetSelectedAreaRect(_Selected);
            UpdateExtent();
        }

        /// <summary>
        /// Repaints the selection only when pSelectedOnly is set and something is selected,
        /// otherwise the whole view.
        /// </summary>
        public void InvalidateOptimized(bool pSelectedOnly)
        {
            if (pSelectedOnly && _Selected.Count > 0)
            {
                Rectangle area = ToClient(_SelectedArea);
                area.Inflate((int)HandleSize * 2, (int)HandleSize * 2 + Font.Height);
                Invalidate(area);
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Turns the canvas's own background (back colour and guide lines) on or off. When off,
        /// the control's BackgroundImage shows through.
        /// </summary>
        public void SetCanvasDrawBackground(bool pDraw)
        {
            _DrawBackground = pDraw;
            Invalidate();
        }

        /// <summary>
        /// Draws the background (when on), the units that meet pArea and, with pDrawSelection, the
        /// selection marks. The graphics must be set to canvas units.
        /// </summary>
        public void DrawArea(Graphics pGraphics, Rectangle pArea, bool pDrawSelection)
        {
            if (_DrawBackground) DrawGuides(pGraphics, pArea);

            foreach (Drawing unit in _Units)
            {
                if (unit.CanvasArea.IntersectsWith(pArea)) unit.Draw(pGraphics);
            }

            if (pDrawSelection) DrawSelection(pGraphics);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            e.Graphics.ScaleTransform(_Zoom, _Zoom);

            RectangleF area = ToCanvas(e.ClipRectangle);
            if (!DrawVisibleOnly && _Units.Count > 0) area = RectangleF.Union(area, GetSelectedAreaRect(_Units));
            DrawArea(e.Graphics, ToOuterRectangle(area), true);

            e.Graphics.Restore(state);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            PointF point = ToCanvas(e.Location);
            Drawing unit = GetUnitAt(point);
            bool control = (ModifierKeys & Keys.Control) != 0;

            _Dragged = false;
            _DownPoint = e.Location;
            _DownScroll = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            _DragStart = point;
            _DragLast = point;

            if (Setting.CanvasMode == Mode.Design && e.Button == MouseButtons.Left)
            {
                Drawing handleUnit = GetHandleAt(e.Location);
                if (handleUnit != null)
                {
                    _Drag = DragKind.Resize;
                    _ResizeUnit = handleUnit;
                }
                else if (unit != null && control)
                {
                    List<Drawing> selection = GetSelectedUnitCollection();
                    if (!selection.Remove(unit)) selection.Add(unit);
                    SetSelection(selection);
                }
                else if (unit != null)
                {
                    if (!_Selected.Contains(unit)) SetSelection(new List<Drawing> { unit });
                    _Drag = DragKind.Move;
                }
                else if (ControlMovingMode)
                {
                    _Drag = DragKind.Pan;
                }
                else
                {
                    if (!control) SetSelection(new List<Drawing>());
                    _Drag = DragKind.Band;
                    _Band = new RectangleF(point, SizeF.Empty);
                }
            }
            else if (Setting.CanvasMode == Mode.SelectOnly)
            {
                SetSelection(unit == null ? new List<Drawing>() : new List<Drawing> { unit });
            }

            base.OnMouseDown(ToCanvasArgs(e));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PointF point = ToCanvas(e.Location);

            if (_Drag != DragKind.None && !_Dragged)
            {
                Size dragSize = SystemInformation.DragSize;
                _Dragged = Math.Abs(e.X - _DownPoint.X) > dragSize.Width / 2 || Math.Abs(e.Y - _DownPoint.Y) > dragSize.Height / 2;
            }

            if (_Drag == DragKind.None)
            {
                Cursor = GetCursorAt(e.Location, point);
            }
            else if (_Dragged)
            {
                DragTo(e.Location, point);
            }

            base.OnMouseMove(ToCanvasArgs(e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_Drag == DragKind.Band && _Dragged)
            {
                List<Drawing> selection = GetSelectedUnitCollection();
                foreach (Drawing unit in _Units)
                {
                    if (unit.CanvasArea.IntersectsWith(_Band) && !selection.Contains(unit)) selection.Add(unit);
                }
                SetSelection(selection);
            }
            else if ((_Drag == DragKind.Move || _Drag == DragKind.Resize) && _Dragged)
            {
                RefreshSelectedArea();
            }

            _Drag = DragKind.None;
            _ResizeUnit = null;
            Invalidate();

            base.OnMouseUp(ToCanvasArgs(e));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            MouseEventArgs args = ToCanvasArgs(e);
            base.OnMouseClick(args);

            // A click that ended a drag is not an item click.
            if (!_Dragged)
            {
                ItemClicked?.Invoke(this, new ItemClickedArgs(GetUnitAt(ToCanvas(e.Location)), args));
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == 0)
            {
                base.OnMouseWheel(e);
                return;
            }

            // The canvas point under the pointer stays under it.
            PointF point = ToCanvas(e.Location);
            float zoom = e.Delta > 0 ? _Zoom * 1.25f : _Zoom / 1.25f;
            _Zoom = Math.Max(MinZoom, Math.Min(MaxZoom, zoom));
            UpdateExtent();
            AutoScrollPosition = new Point((int)(point.X * _Zoom) - e.X, (int)(point.Y * _Zoom) - e.Y);
            Invalidate();
        }

        private void DragTo(Point pClientPoint, PointF pPoint)
        {
            switch (_Drag)
            {
                case DragKind.Move:
                    float dx = pPoint.X - _DragLast.X;
                    float dy = pPoint.Y - _DragLast.Y;
                    foreach (Drawing unit in _Selected)
                    {
                        unit.CanvasLocation = new PointF(unit.CanvasLocation.X + dx, unit.CanvasLocation.Y + dy);
                    }
                    _DragLast = pPoint;
                    _SelectedArea = GetSelectedAreaRect(_Selected);
                    break;
                case DragKind.Resize:
                    _ResizeUnit.CanvasSize = new SizeF(
                        Math.Max(MinUnitSize, pPoint.X - _ResizeUnit.CanvasLocation.X),
                        Math.Max(MinUnitSize, pPoint.Y - _ResizeUnit.CanvasLocation.Y));
                    _SelectedArea = GetSelectedAreaRect(_Selected);
                    break;
                case DragKind.Band:
                    _Band = RectangleF.FromLTRB(
                        Math.Min(_DragStart.X, pPoint.X), Math.Min(_DragStart.Y, pPoint.Y),
                        Math.Max(_DragStart.X, pPoint.X), Math.Max(_DragStart.Y, pPoint.Y));
                    break;
                case DragKind.Pan:
                    AutoScrollPosition = new Point(_DownScroll.X - (pClientPoint.X - _DownPoint.X), _DownScroll.Y - (pClientPoint.Y - _DownPoint.Y));
                    break;
            }
            Invalidate();
        }

        private void SetSelection(List<Drawing> pUnits)
        {
            bool changed = pUnits.Count != _Selected.Count;
            for (int i = 0; !changed && i < pUnits.Count; i++) changed = pUnits[i] != _Selected[i];

            _Selected.Clear();
            _Selected.AddRange(pUnits);
            _SelectedArea = GetSelectedAreaRect(_Selected);

            if (changed)
            {
                Invalidate();
                UnitSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The top-most unit at a canvas point, or null.
        /// </summary>
        private Drawing GetUnitAt(PointF pPoint)
        {
            for (int i = _Units.Count - 1; i >= 0; i--)
            {
                if (_Units[i].CanvasArea.Contains(pPoint)) return _Units[i];
            }
            return null;
        }

        /// <summary>
        /// The selected unit whose resize handle is at a client point, in design mode only.
        /// </summary>
        private Drawing GetHandleAt(Point pClientPoint)
        {
            if (Setting.CanvasMode != Mode.Design) return null;

            foreach (Drawing unit in _Selected)
            {
                Rectangle area = ToClient(unit.CanvasArea);
                Rectangle handle = new Rectangle(area.Right - (int)HandleSize, area.Bottom - (int)HandleSize, (int)HandleSize * 2, (int)HandleSize * 2);
                if (handle.Contains(pClientPoint)) return unit;
            }
            return null;
        }

        private Cursor GetCursorAt(Point pClientPoint, PointF pPoint)
        {
            if (GetHandleAt(pClientPoint) != null) return Cursors.SizeNWSE;

            Drawing unit = GetUnitAt(pPoint);
            if (Setting.CanvasMode == Mode.Design && unit != null && _Selected.Contains(unit)) return Cursors.SizeAll;

            return _DefaultCursor;
        }

        /// <summary>
        /// The first place, scanning rows from the top-left of the view, where a unit of the size
        /// meets no other unit.
        /// </summary>
        private PointF FindFreePlace(SizeF pSize)
        {
            RectangleF view = ToCanvas(ClientRectangle);
            float left = view.Left + PlaceGap;
            float right = left + Math.Max(view.Width - PlaceGap * 2, pSize.Width);
            RectangleF place = new RectangleF(left, view.Top + PlaceGap, pSize.Width, pSize.Height);

            while (true)
            {
                Drawing other = _Units.Find(_Unit => _Unit.CanvasArea.IntersectsWith(place));
                if (other == null) return place.Location;

                place.X = other.CanvasArea.Right + PlaceGap;
                if (place.Right > right)
                {
                    place.X = left;
                    place.Y += PlaceGap;
                }
            }
        }

        private void UpdateExtent()
        {
            RectangleF all = GetSelectedAreaRect(_Units);
            AutoScrollMinSize = new Size(
                (int)Math.Ceiling((Math.Max(all.Right, 0) + GridStep) * _Zoom),
                (int)Math.Ceiling((Math.Max(all.Bottom, 0) + GridStep) * _Zoom));
        }

        private void DrawGuides(Graphics pGraphics, Rectangle pArea)
        {
            using (Brush back = new SolidBrush(BackColor))
            {
                pGraphics.FillRectangle(back, pArea);
            }

            using (Pen pen = new Pen(Color.Gainsboro, GetPixelSize(pGraphics)))
            {
                for (float x = (float)Math.Floor(pArea.Left / GridStep) * GridStep; x <= pArea.Right; x += GridStep)
                {
                    pGraphics.DrawLine(pen, x, pArea.Top, x, pArea.Bottom);
                }
                for (float y = (float)Math.Floor(pArea.Top / GridStep) * GridStep; y <= pArea.Bottom; y += GridStep)
                {
                    pGraphics.DrawLine(pen, pArea.Left, y, pArea.Right, y);
                }
            }
        }

        /// <summary>
        /// A dashed frame around each selected unit, and in design mode the resize handles, a
        /// frame around a selection of several units, the status text and the band being dragged.
        /// </summary>
        private void DrawSelection(Graphics pGraphics)
        {
            float pixel = GetPixelSize(pGraphics);
            bool design = Setting.CanvasMode == Mode.Design;

            using (Pen pen = new Pen(SelectionColor, pixel) { DashStyle = DashStyle.Dash })
            using (Brush corner = new SolidBrush(SelectionCornerColor))
            {
                foreach (Drawing unit in _Selected)
                {
                    RectangleF area = unit.CanvasArea;
                    pGraphics.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
                    if (design)
                    {
                        float size = HandleSize * pixel;
                        pGraphics.FillRectangle(corner, area.Right - size / 2, area.Bottom - size / 2, size, size);
                    }
                }

                if (design && _Selected.Count > 1)
                {
                    RectangleF group = RectangleF.Inflate(_SelectedArea, 3 * pixel, 3 * pixel);
                    pGraphics.DrawRectangle(pen, group.X, group.Y, group.Width, group.Height);
                }

                if (design && ShowUnitStatus && _Selected.Count > 0)
                {
                    string status = string.Format("{0:0}, {1:0}  {2:0} x {3:0}", _SelectedArea.X, _SelectedArea.Y, _SelectedArea.Width, _SelectedArea.Height);
                    using (Brush text = new SolidBrush(SelectionColor))
                    {
                        float height = pGraphics.MeasureString(status, Font).Height;
                        pGraphics.DrawString(status, Font, text, _SelectedArea.X, _SelectedArea.Y - height - 3 * pixel);
                    }
                }

                if (_Drag == DragKind.Band && _Dragged)
                {
                    pGraphics.DrawRectangle(pen, _Band.X, _Band.Y, _Band.Width, _Band.Height);
                }
            }
        }

        /// <summary>
        /// The width of one screen pixel in the units the graphics draws in.
        /// </summary>
        private static float GetPixelSize(Graphics pGraphics)
        {
            using (Matrix transform = pGraphics.Transform)
            {
                float scale = Math.Abs(transform.Elements[0]);
                return scale > 0 ? 1f / scale : 1f;
            }
        }

        private PointF ToCanvas(Point pClientPoint)
        {
            return new PointF((pClientPoint.X - AutoScrollPosition.X) / _Zoom, (pClientPoint.Y - AutoScrollPosition.Y) / _Zoom);
        }

        private RectangleF ToCanvas(Rectangle pClientArea)
        {
            PointF topLeft = ToCanvas(pClientArea.Location);
            return new RectangleF(topLeft.X, topLeft.Y, pClientArea.Width / _Zoom, pClientArea.Height / _Zoom);
        }

        private Rectangle ToClient(RectangleF pArea)
        {
            return ToOuterRectangle(new RectangleF(
                pArea.X * _Zoom + AutoScrollPosition.X, pArea.Y * _Zoom + AutoScrollPosition.Y,
                pArea.Width * _Zoom, pArea.Height * _Zoom));
        }

        private static Rectangle ToOuterRectangle(RectangleF pArea)
        {
            return Rectangle.FromLTRB(
                (int)Math.Floor(pArea.Left), (int)Math.Floor(pArea.Top),
                (int)Math.Ceiling(pArea.Right), (int)Math.Ceiling(pArea.Bottom));
        }

        private MouseEventArgs ToCanvasArgs(MouseEventArgs e)
        {
            PointF point = ToCanvas(e.Location);
            return new MouseEventArgs(e.Button, e.Clicks, (int)Math.Floor(point.X), (int)Math.Floor(point.Y), e.Delta);
        }
    }
}
