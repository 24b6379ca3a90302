using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// The program's own list window: a memdb editform that opens in the middle of the screen and
    /// can be resized and maximised, for the listings that fill it with a grid and a search panel.
    /// </summary>
    public class EditForm : memdb.controls.editform
    {
        public EditForm()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }
    }
}
