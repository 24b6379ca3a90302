// Stand-in for the maker's EvlaViaDrawing library: the base of every unit a canvas holds.
using System.Drawing;

namespace EvlaViaDrawing.Unit
{
    /// <summary>
    /// A unit placed on a canvas. Location and size are in canvas units; derived units draw
    /// themselves by overriding Draw.
    /// </summary>
    public class Drawing
    {
        public PointF CanvasLocation { get; set; }

        public SizeF CanvasSize { get; set; }

        public RectangleF CanvasArea
        {
            get { return new RectangleF(CanvasLocation, CanvasSize); }
        }

        /// <summary>
        /// Paints the unit on a graphics already set to canvas units. The base draws its outline.
        /// </summary>
        public virtual void Draw(Graphics pGraphics)
        {
            RectangleF area = CanvasArea;
            pGraphics.DrawRectangle(Pens.Black, area.X, area.Y, area.Width, area.Height);
        }
    }
}
