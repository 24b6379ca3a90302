using System.Windows.Forms;
using DevExpress.XtraPivotGrid;

namespace rental.General
{
    /// <summary>
    /// The totals under a grid report: a pivot grid whose fields the report copies into its printout.
    /// </summary>
    public class GridFooterControl : UserControl
    {
        private readonly PivotGridControl _PivotGrid = new PivotGridControl();

        public GridFooterControl()
        {
            _PivotGrid.Dock = DockStyle.Fill;
            Controls.Add(_PivotGrid);
        }

        public PivotGridControl GetPivotGrid()
        {
            return _PivotGrid;
        }
    }
}
