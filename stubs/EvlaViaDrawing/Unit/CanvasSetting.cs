// Stand-in for the maker's EvlaViaDrawing library: the canvas settings and its modes.
namespace EvlaViaDrawing.Unit
{
    public enum Mode
    {
        /// <summary>
        /// Units can be selected, moved and resized with the mouse.
        /// </summary>
        Design,
        /// <summary>
        /// Units can only be clicked and selected; they stay where they are.
        /// </summary>
        SelectOnly,
        /// <summary>
        /// Another name of Design.
        /// </summary>
        ModeDesign = Design
    }

    public class CanvasSetting
    {
        public Mode CanvasMode { get; set; } = Mode.Design;
    }
}
