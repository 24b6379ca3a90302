// Stand-in for the maker's EvlaViaDrawing library: the arguments of Canvas.ItemClicked.
using System;
using System.Windows.Forms;
using EvlaViaDrawing.Unit;

namespace EvlaViaDrawing.Canvas
{
    public class ItemClickedArgs : EventArgs
    {
        public ItemClickedArgs(Drawing pDrawing, MouseEventArgs pArgs)
        {
            Drawing = pDrawing;
            Args = pArgs;
        }

        /// <summary>
        /// The unit under the pointer, or null when the click was on an empty place.
        /// </summary>
        public Drawing Drawing { get; private set; }

        /// <summary>
        /// The mouse click, with X and Y in canvas units.
        /// </summary>
        public MouseEventArgs Args { get; private set; }
    }
}
