using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;

namespace rental.Report
{
    /// <summary>
    /// Base of the grid reports: a caption above a grid (or a pivot grid, or a spreadsheet), shown
    /// in a window under the report's search panel, with print preview, print and Excel export.
    /// </summary>
    public class GridReport : UserControl
    {
        /// <summary>
        /// Raised before the Excel file is written, so a report can set the export options.
        /// </summary>
        public class SaveToExcelEventArgs : EventArgs
        {
            /// <summary>
            /// A handler may change these options or the file name. The file is written to FileName
            /// as it stands after the handlers run.
            /// </summary>
            public DevExpress.XtraPrinting.XlsxExportOptions Options = new DevExpress.XtraPrinting.XlsxExportOptions();
            public string FileName = "";
        }

        /// <summary>
        /// The empty delegate lets the event be raised without a null check.
        /// </summary>
        public event EventHandler<SaveToExcelEventArgs> OnSaveToExcel = delegate { };

        /// <summary>
        /// The rows the grid shows; print and export read them.
        /// </summary>
        public DataView MainDataView = null;

        private System.ComponentModel.IContainer components = null;
        private Label aCaption;
        private GridControl aGrid;
        private GridView aGridView;
        private PivotGridControl aPivotGrid = null;
        private SpreadsheetControl aSpreadSheet = null;

        public GridReport()
        {
            InitializeComponent();

            // Sorting is always on. The footer, group panel and filtering are set per window in
            // OnShowForm.
            Common.InitGridControl(aGrid, Common.GetFont(12), false);
            aGridView.OptionsCustomization.AllowSort = true;
        }

        /// <summary>
        /// The title above the grid, also printed as the report's title. A "\r\n" in it gives a
        /// second line.
        /// </summary>
        public string GridViewCaption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }

        public GridControl GetGrid()
        {
            return aGrid;
        }

        public GridView GetGridView()
        {
            return aGridView;
        }

        /// <summary>
        /// Null until UsePivotGrid is called, as GetSpreadSheet is until UseSpreadSheet.
        /// </summary>
        public PivotGridControl GetPivodGrid()
        {
            return aPivotGrid;
        }

        public SpreadsheetControl GetSpreadSheet()
        {
            return aSpreadSheet;
        }

        /// <summary>
        /// Shows a pivot grid in place of the grid.
        /// </summary>
        public void UsePivotGrid()
        {
            // A second call does nothing, since the grid is already out of Controls.
            if (aPivotGrid != null) return;
            aPivotGrid = new PivotGridControl();
            aPivotGrid.Dock = DockStyle.Fill;
            Common.SetApperance(aPivotGrid, Common.GetFont(12));
            ReplaceGrid(aPivotGrid);
        }

        /// <summary>
        /// Shows a spreadsheet in place of the grid, with the styles the reports write with.
        /// </summary>
        public void UseSpreadSheet()
        {
            if (aSpreadSheet != null) return;
            aSpreadSheet = new SpreadsheetControl();
            aSpreadSheet.Dock = DockStyle.Fill;
            var styles = aSpreadSheet.Document.Styles;
            styles["columncaption"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            styles["columncaption"].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            styles["defaultrow"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            styles["defaultrow"].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            styles["integer"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
            styles["integer"].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            styles["balance"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
            styles["balance"].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            ReplaceGrid(aSpreadSheet);
        }

        /// <summary>
        /// The grid is taken out of Controls but not disposed, and GetGrid still returns it.
        /// BringToFront puts the new control first in the z-order. As the Fill-docked control it
        /// then takes the space left under the top-docked caption instead of lying beneath it.
        /// </summary>
        private void ReplaceGrid(Control pControl)
        {
            this.Controls.Remove(aGrid);
            this.Controls.Add(pControl);
            pControl.BringToFront();
        }

        public void FocusGrid()
        {
            // The spreadsheet is tried first, then the pivot grid, then the grid.
            if (aSpreadSheet != null) aSpreadSheet.Focus();
            else if (aPivotGrid != null) aPivotGrid.Focus();
            else aGrid.Focus();
        }

        /// <summary>
        /// Prints what the report shows: pPreview true opens the preview window, false prints.
        /// </summary>
        public virtual void PrintPreview(bool pPreview)
        {
            PrintGrid(pPreview);
        }

        /// <summary>
        /// Lays out the shown rows as a report: the caption, a header of the column captions and a
        /// line per row (the pivot grid as a pivot table, the spreadsheet as its used cells).
        /// </summary>
        public void PrintGrid(bool pPreview)
        {
            var report = new XtraReport();
            // The report name stays on one line, while the title label keeps the break.
            report.Name = GridViewCaption.Replace("\r\n", " ");
            report.Font = Common.GetFont(9);
            report.Margins = new System.Drawing.Printing.Margins(30, 30, 40, 40);

            var header = new PageHeaderBand();
            var detail = new DetailBand();
            var footer = new PageFooterBand();
            report.Bands.AddRange(new Band[] { header, detail, footer });

            var title = new XRLabel();
            title.Text = GridViewCaption;
            title.Multiline = true;
            title.Font = Common.GetFont(14, FontStyle.Bold);
            title.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            title.LeftF = 0;
            title.TopF = 0;
            // Room for two lines is given only when the caption has a break.
            title.HeightF = GridViewCaption.Contains("\r\n") ? 60F : 35F;
            header.Controls.Add(title);

            var printed = new XRLabel();
            // The printing time sits in the page footer, so it appears on every page.
            printed.Text = Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd HH:mm");
            printed.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            printed.HeightF = 20F;
            footer.Controls.Add(printed);
            footer.HeightF = 25F;

            // Column captions start 5 units under the title in the same header band, so they
            // repeat on every page.
            float top = title.HeightF + 5F;
            float width = 0;

            if (aPivotGrid != null)
            {
                var pivot = new XRPivotGrid();
                pivot.TopF = 0;
                foreach (PivotGridField field in aPivotGrid.Fields)
                {
                    var f = pivot.Fields.Add(field.FieldName, field.Area);
                    f.Caption = field.Caption;
                    f.Width = field.Width;
                    f.CellFormat.FormatString = field.CellFormat.FormatString;
                    f.CellFormat.FormatType = field.CellFormat.FormatType;
                }
                // The printed pivot shares the on-screen pivot grid's data source and field
                // layout.
                pivot.DataSource = aPivotGrid.DataSource;
                detail.Controls.Add(pivot);
                // The width is the plain sum of the pivot fields' widths, with no scaling. The
                // header holds only the title.
                width = aPivotGrid.Fields.Cast<PivotGridField>().Sum(f => f.Width);
                header.HeightF = top;
            }
            else
            {
                var columns = new List<KeyValuePair<string, string>>();
                var widths = new List<float>();
                var formats = new List<string>();
                var aligns = new List<DevExpress.XtraPrinting.TextAlignment>();
                var totals = new List<string>();
                DataTable table;

                if (aSpreadSheet != null)
                {
                    // The spreadsheet's used cells as text: its first row gives the captions.
                    var sheet = aSpreadSheet.ActiveWorksheet;
                    int lastColumn = sheet.Columns.LastUsedIndex;
                    int lastRow = sheet.Rows.LastUsedIndex;
                    table = new DataTable("MainTable");
                    for (int c = 0; c <= lastColumn; c++)
                    {
                        var name = "col" + c.ToString();
                        table.Columns.Add(name, typeof(string));
                        columns.Add(new KeyValuePair<string, string>(name, sheet[0, c].DisplayText));
                        // The first four columns print 110 wide and left-aligned, the rest 70 wide
                        // and right-aligned. Every value is the cell's shown text.
                        widths.Add(c < 4 ? 110F : 70F);
                        formats.Add("");
                        aligns.Add(c < 4 ? DevExpress.XtraPrinting.TextAlignment.MiddleLeft : DevExpress.XtraPrinting.TextAlignment.MiddleRight);
                    }
                    // Starts at 1 because row 0 holds the captions.
                    for (int r = 1; r <= lastRow; r++)
                    {
                        var row = table.NewRow();
                        for (int c = 0; c <= lastColumn; c++) row[c] = sheet[r, c].DisplayText;
                        table.Rows.Add(row);
                    }
                }
                else
                {
                    // ToTable copies the view's rows in its order and filter. With no view, an
                    // empty table still prints the header. Its name is the one the bindings and
                    // DataMember below refer to.
                    table = MainDataView != null ? MainDataView.ToTable("MainTable") : new DataTable("MainTable");
                    // Takes the visible columns whose field is in the table, in screen order. A
                    // column without a data field is left out.
                    foreach (var gc in aGridView.Columns.Where(c => c.Visible && table.Columns.Contains(c.FieldName)).OrderBy(c => c.VisibleIndex))
                    {
                        columns.Add(new KeyValuePair<string, string>(gc.FieldName, gc.Caption.Replace("\r\n", " ")));
                        widths.Add(gc.Width);
                        // Builds a composite format for the binding, e.g. "yyyy/MM/dd" becomes
                        // "{0:yyyy/MM/dd}".
                        formats.Add(string.IsNullOrEmpty(gc.DisplayFormat.FormatString) ? "" : "{0:" + gc.DisplayFormat.FormatString + "}");
                        var h = gc.AppearanceCell.TextOptions.HAlignment;
                        // Far prints right, Center prints centered, and anything else prints left.
                        aligns.Add(h == DevExpress.Utils.HorzAlignment.Far ? DevExpress.XtraPrinting.TextAlignment.MiddleRight
                            : h == DevExpress.Utils.HorzAlignment.Center ? DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                            : DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
                        // The footer's summaries of the column, as the grid shows them under it.
                        totals.Add(string.Join(" ", gc.Summary.Where(item => aGridView.OptionsView.ShowFooter && item.SummaryType != DevExpress.Data.SummaryItemType.None).Select(item =>
                        {
                            // A summary without a field of its own is computed over the column's
                            // field, across all the table's rows.
                            string field = string.IsNullOrEmpty(item.FieldName) ? gc.FieldName : item.FieldName;
                            return item.GetText(table.Rows.Cast<DataRow>().Select(r => table.Columns.Contains(field) ? r[field] : null).ToList());
                        })));
                    }
                }

                // Column widths are the grid's (pixels), scaled to the printable width when wider;
                // the font, the rows and the padding shrink with them, so a value fits as on screen.
                width = widths.Sum();
                // Landscape is chosen when the columns are wider than the portrait printable
                // width. Example: columns summing to 1850 on a printable width of 1040 give scale
                // = 1040 / 1850 ≈ 0.56. A 9-point font then prints at about 5 points, and 22-unit
                // caption rows at about 12.
                report.Landscape = width > report.PageWidth - report.Margins.Left - report.Margins.Right;
                float pageWidth = (report.Landscape ? report.PageHeight : report.PageWidth) - report.Margins.Left - report.Margins.Right;
                float scale = width > pageWidth ? pageWidth / width : 1F;
                // Padding is 2 at full size and 1 once scale is 0.5 or less. Rounding up keeps it
                // from dropping to 0.
                int pad = (int)Math.Ceiling(2 * scale);
                var footerBand = new GroupFooterBand();
                // The totals band is added only when some column has a total.
                footerBand.HeightF = totals.Any(t => t.Length > 0) ? 22F * scale : 0F;
                if (footerBand.HeightF > 0) report.Bands.Add(footerBand);

                float x = 0;
                for (int i = 0; i < columns.Count; i++)
                {
                    var caption = new XRLabel();
                    caption.Text = columns[i].Value;
                    caption.Font = Common.GetFont(9 * scale, FontStyle.Bold);
                    caption.LeftF = x;
                    caption.TopF = top;
                    caption.WidthF = widths[i] * scale;
                    caption.HeightF = 22F * scale;
                    caption.TextAlignment = aligns[i];
                    caption.Padding = new DevExpress.XtraPrinting.PaddingInfo(pad, pad, 0, 0, 100F);
                    header.Controls.Add(caption);

                    var cell = new XRLabel();
                    // The path must name the same table that is set as DataMember below.
                    cell.DataBindings.Add("Text", null, table.TableName + "." + columns[i].Key, formats[i]);
                    cell.Font = Common.GetFont(9 * scale);
                    cell.LeftF = x;
                    cell.TopF = 0;
                    cell.WidthF = widths[i] * scale;
                    cell.HeightF = 20F * scale;
                    cell.TextAlignment = aligns[i];
                    cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(pad, pad, 0, 0, 100F);
                    detail.Controls.Add(cell);

                    // totals is empty for a spreadsheet, hence the count check.
                    if (i < totals.Count && totals[i].Length > 0)
                    {
                        var total = new XRLabel();
                        total.Text = totals[i];
                        total.Font = Common.GetFont(9 * scale, FontStyle.Bold);
                        total.LeftF = x;
                        total.TopF = 0;
                        total.WidthF = widths[i] * scale;
                        total.HeightF = 20F * scale;
                        total.TextAlignment = aligns[i];
                        total.Padding = cell.Padding;
                        footerBand.Controls.Add(total);
                    }

                    x += widths[i] * scale;
                }
                // This is the scaled width, which the title and printing time take when it is over
                // 300.
                width = x;
                header.HeightF = top + 25F * scale;
                detail.HeightF = 20F * scale;

                var ds = new DataSet("MainDataSet");
                ds.Tables.Add(table);
                report.DataSource = ds;
                report.DataMember = table.TableName;
            }

            // At least 300 wide, so a narrow table still leaves room for the title.
            title.WidthF = Math.Max(width, 300F);
            printed.WidthF = title.WidthF;

            new ReportViewer().ShowReport(report, report.Name, pPreview, "");
        }

        /// <summary>
        /// Writes what the report shows to an .xlsx file the user picks. DataAware writes the
        /// values, otherwise the shown text.
        /// </summary>
        public virtual void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel (*.xlsx)|*.xlsx";
                dialog.OverwritePrompt = true;
                // The suggested name is the sheet name, or else the caption on one line.
                dialog.FileName = (string.IsNullOrEmpty(pSheetName) ? GridViewCaption.Replace("\r\n", " ") : pSheetName) + ".xlsx";
                // On cancel nothing is written and OnSaveToExcel is not raised.
                if (dialog.ShowDialog() != DialogResult.OK) return;

                var args = new SaveToExcelEventArgs();
                args.FileName = dialog.FileName;
                // DataAware writes cell values; any other type writes the displayed text.
                args.Options.TextExportMode = pType == DevExpress.Export.ExportType.DataAware
                    ? DevExpress.XtraPrinting.TextExportMode.Value
                    : DevExpress.XtraPrinting.TextExportMode.Text;
                OnSaveToExcel(this, args);

                try
                {
                    // A spreadsheet is saved as its own document. The options and the handlers'
                    // changes to them do not apply to it, though the file name does.
                    if (aSpreadSheet != null)
                        aSpreadSheet.Document.SaveDocument(args.FileName);
                    else if (aPivotGrid != null)
                        aPivotGrid.ExportToXlsx(args.FileName, args.Options);
                    else
                        aGrid.ExportToXlsx(args.FileName, args.Options);
                    Common.ShowMessage(string.Format("已匯出 {0}", args.FileName), EvlaViaCore.General.Message.MessageType.Information);
                }
                catch (Exception ex)
                {
                    // A failed write is reported and not rethrown, so the window stays open.
                    Common.ShowMessage(ex.Message, EvlaViaCore.General.Message.MessageType.Exclamation);
                }
            }
        }

        /// <summary>
        /// Shows the report in a window: its search panel above, the grid below and the print,
        /// export and close buttons. pKeyDown receives the window's key presses.
        /// </summary>
        public static void OnShowForm(string pCaption, GridReport pGrid, Control pSearch, bool pShowFooter = false, bool pShowGroupPanel = false, bool pAllowFilter = false, Action<KeyEventArgs> pKeyDown = null)
        {
            // Set on each call, before the window opens. PrintGrid prints a totals row only while
            // ShowFooter is on.
            pGrid.GetGridView().OptionsView.ShowFooter = pShowFooter;
            pGrid.GetGridView().OptionsView.ShowGroupPanel = pShowGroupPanel;
            pGrid.GetGridView().OptionsCustomization.AllowFilter = pAllowFilter;

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                // Both break markers become spaces in the title bar. The export file name uses the
                // same text.
                _ListForm.Text = pCaption.Replace("\r\n", " ").Replace("{r}", " ");
                _ListForm.Width = 1200;
                _ListForm.Height = 750;
                _ListForm.WindowState = FormWindowState.Maximized;

                _ListForm.AddButton("預覽", "print", Keys.F5, true, (sender2, e2) =>
                {
                    pGrid.PrintGrid(true);
                });
                _ListForm.AddButton("列印", "print", Keys.F6, true, (sender2, e2) =>
                {
                    pGrid.PrintGrid(false);
                });
                _ListForm.AddButton("匯出Excel", "export", Keys.F7, true, (sender2, e2) =>
                {
                    pGrid.ExportExcel(pCaption.Replace("\r\n", " ").Replace("{r}", " "));
                });
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.KeyDown += (sender, e) =>
                {
                    // Key presses are forwarded only when a handler was given.
                    if (pKeyDown != null) pKeyDown(e);
                };

                if (pSearch != null) _ListForm.AddSearch(pSearch);
                _ListForm.AddContent(pGrid);
                // Focus is set after the window is shown, because a control cannot take focus
                // before it is visible.
                _ListForm.Shown += (sender, e) => pGrid.FocusGrid();
                // Modal: this returns when the window closes, and the using block then disposes
                // the form.
                _ListForm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.aCaption = new Label();
            this.aGrid = new GridControl();
            this.aGridView = new GridView();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Dock = DockStyle.Top;
            this.aCaption.AutoSize = false;
            this.aCaption.Height = 48;
            this.aCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14F, FontStyle.Bold);
            this.aCaption.TextAlign = ContentAlignment.MiddleCenter;
            this.aCaption.Name = "aCaption";
            // 
            // aGrid
            // 
            this.aGrid.Dock = DockStyle.Fill;
            this.aGrid.MainView = this.aGridView;
            this.aGrid.Name = "aGrid";
            this.aGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.aGridView });
            // 
            // aGridView
            // 
            this.aGridView.GridControl = this.aGrid;
            this.aGridView.Name = "aGridView";
            // 
            // GridReport
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aCaption);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "GridReport";
            this.Size = new System.Drawing.Size(1000, 600);
            this.ResumeLayout(false);
        }
    }
}
