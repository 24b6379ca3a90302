// Stand-in for DevExpress.XtraReports: a report is bands of positioned text controls bound to its data; its layout is saved and loaded as XML, and it is laid out on pages for the preview window, the printer and PDF.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public float X;
        public float Y;
        public PointFloat(float pX, float pY) { X = pX; Y = pY; }
    }
}

namespace DevExpress.XtraReports
{
    /// <summary>
    /// What every report is.
    /// </summary>
    public interface IReport
    {
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XRControlCollection : List<XRControl>
    {
        private readonly XRControl _Owner;

        public XRControlCollection(XRControl pOwner) { _Owner = pOwner; }

        public new void Add(XRControl pControl)
        {
            pControl.Parent = _Owner;
            base.Add(pControl);
        }

        public new void AddRange(IEnumerable<XRControl> pControls)
        {
            foreach (var c in pControls) Add(c);
        }
    }

    /// <summary>
    /// A control property bound to a column of the report's data. DataMember is "column" or
    /// "table.column" (or "table.relation.column"); FormatString is like "{0:dd/MM/yyyy}".
    /// </summary>
    public class XRBinding
    {
        public string PropertyName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }

        public XRBinding(string pPropertyName, object pDataSource, string pDataMember, string pFormatString = "")
        {
            PropertyName = pPropertyName;
            DataSource = pDataSource;
            DataMember = pDataMember;
            FormatString = pFormatString;
        }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public XRBinding Add(string pPropertyName, object pDataSource, string pDataMember, string pFormatString = "")
        {
            var binding = new XRBinding(pPropertyName, pDataSource, pDataMember, pFormatString);
            Add(binding);
            return binding;
        }
    }

    /// <summary>
    /// Which of a control's own style settings win over its parent's; the stand-in always uses
    /// the control's own.
    /// </summary>
    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRControl : Component
    {
        public XRControl() { Controls = new XRControlCollection(this); }

        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public StylePriority StylePriority { get; } = new StylePriority();

        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public XRControl Parent { get; set; }
        public XRControlCollection Controls { get; }
        public float LeftF { get; set; }
        public float TopF { get; set; }
        public float WidthF { get; set; } = 100F;
        public virtual float HeightF { get; set; } = 25F;
        public float BottomF { get { return TopF + HeightF; } }
        public SizeF SizeF
        {
            get { return new SizeF(WidthF, HeightF); }
            set { WidthF = value.Width; HeightF = value.Height; }
        }
        public PointFloat LocationFloat
        {
            get { return new PointFloat(LeftF, TopF); }
            set { LeftF = value.X; TopF = value.Y; }
        }

        /// <summary>
        /// The font in use: the control's own, else its parent's.
        /// </summary>
        internal Font GetFont(Font pDefault)
        {
            return Font ?? (Parent != null ? Parent.GetFont(pDefault) : pDefault);
        }
    }

    /// <summary>
    /// A text box; without Multiline its text is printed on one line of words (line breaks
    /// become spaces), wrapped at the label's width; it grows downwards to show every line.
    /// </summary>
    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
    }

    public class Band : XRControl
    {
        public Band() { HeightF = 50F; }
    }

    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class DetailBand : Band { }
    public class GroupHeaderBand : Band { }
    public class GroupFooterBand : Band { }

    /// <summary>
    /// A detail report: its bands print for each row of its DataMember, "table" or
    /// "table.relation" (then the rows related to the current row of the report).
    /// </summary>
    public class DetailReportBand : Band
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public BandCollection Bands { get; } = new BandCollection();
    }

    public class BandCollection : List<Band>
    {
        public new void AddRange(IEnumerable<Band> pBands) { base.AddRange(pBands); }
    }

    public class XtraReport : Component, DevExpress.XtraReports.IReport, ISupportInitialize
    {
        private int _PageWidth, _PageHeight;

        public string Name { get; set; } = "";
        public BandCollection Bands { get; } = new BandCollection();
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool Landscape { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9.75F);
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public string PrinterName { get; set; } = "";
        public string Version { get; set; } = "";
        /// <summary>
        /// Nothing in this stub reads this flag, so no warning about margins outside the printer's
        /// printable area is ever shown, unlike DevExpress, which shows one when it is set.
        /// </summary>
        public bool ShowPrintMarginsWarning { get; set; } = true;

        /// <summary>
        /// Page width in hundredths of an inch, portrait; the paper kind's unless set.
        /// </summary>
        public int PageWidth
        {
            get { return _PageWidth > 0 ? _PageWidth : PaperSize().Width; }
            set { _PageWidth = value; }
        }

        public int PageHeight
        {
            get { return _PageHeight > 0 ? _PageHeight : PaperSize().Height; }
            set { _PageHeight = value; }
        }

        private Size PaperSize()
        {
            return PaperKind == PaperKind.Letter ? new Size(850, 1100) : PaperKind == PaperKind.A5 ? new Size(583, 827) : new Size(827, 1169);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>
        /// Every control of type T in the report's bands, at any depth.
        /// </summary>
        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            var stack = new Stack<XRControl>(Bands);
            while (stack.Count > 0)
            {
                var control = stack.Pop();
                var detail = control as DetailReportBand;
                if (detail != null) foreach (var b in detail.Bands) stack.Push(b);
                foreach (var c in control.Controls) stack.Push(c);
                if (control is T) yield return (T)control;
            }
        }

        /// <summary>
        /// The report laid out on pages with its data.
        /// </summary>
        internal List<PrintPage> CreatePages()
        {
            return new ReportWriter(this).Write();
        }

        /// <summary>
        /// Writes the report's pages to a PDF file.
        /// </summary>
        public void ExportToPdf(string pFile)
        {
            var pages = CreatePages();
            using (var stream = File.Create(pFile)) PageDrawing.WritePdf(pages, stream);
        }

        #region Layout as XML

        private static readonly Dictionary<string, Type> ControlTypes = new[]
        {
            typeof(TopMarginBand), typeof(BottomMarginBand), typeof(PageHeaderBand), typeof(PageFooterBand),
            typeof(DetailBand), typeof(GroupHeaderBand), typeof(GroupFooterBand), typeof(DetailReportBand),
            typeof(Band), typeof(XRLabel), typeof(XRPivotGrid), typeof(XRControl)
        }.ToDictionary(t => t.Name);

        private static XElement SaveFont(Font pFont)
        {
            return pFont == null ? null : new XElement("Font", new XAttribute("Name", pFont.Name), new XAttribute("Size", pFont.Size), new XAttribute("Style", (int)pFont.Style));
        }

        private static Font LoadFont(XElement pElement)
        {
            var e = pElement.Element("Font");
            if (e == null) return null;
            return new Font((string)e.Attribute("Name"), (float)e.Attribute("Size"), (FontStyle)(int)e.Attribute("Style"));
        }

        private static XElement SaveControl(XRControl pControl)
        {
            var detail = pControl as DetailReportBand;
            var label = pControl as XRLabel;
            var pivot = pControl as XRPivotGrid;
            var p = pControl.Padding;
            return new XElement(pControl is Band ? "Band" : "Control",
                new XAttribute("Type", pControl.GetType().Name), new XAttribute("Name", pControl.Name ?? ""),
                new XAttribute("Text", pControl.Text ?? ""), new XAttribute("Visible", pControl.Visible),
                new XAttribute("Left", pControl.LeftF), new XAttribute("Top", pControl.TopF),
                new XAttribute("Width", pControl.WidthF), new XAttribute("Height", pControl.HeightF),
                new XAttribute("Align", pControl.TextAlignment), new XAttribute("ForeColor", pControl.ForeColor.ToArgb()),
                new XAttribute("Padding", string.Join(",", p.Left, p.Right, p.Top, p.Bottom)),
                label != null ? new XAttribute("Multiline", label.Multiline) : null,
                detail != null ? new XAttribute("DataMember", detail.DataMember ?? "") : null,
                SaveFont(pControl.Font),
                pControl.DataBindings.Select(b => new XElement("Binding", new XAttribute("Property", b.PropertyName ?? ""),
                    new XAttribute("Member", b.DataMember ?? ""), new XAttribute("Format", b.FormatString ?? ""))),
                pivot != null ? pivot.Fields.Select(f => new XElement("Field", new XAttribute("Name", f.FieldName), new XAttribute("Area", f.Area),
                    new XAttribute("Caption", f.Caption ?? ""), new XAttribute("Width", f.Width), new XAttribute("Format", f.CellFormat.FormatString ?? ""),
                    new XAttribute("GrandTotalFormat", f.GrandTotalCellFormat.FormatString ?? ""))) : null,
                pControl.Controls.Select(SaveControl),
                detail != null ? detail.Bands.Select(SaveControl) : null);
        }

        private static XRControl LoadControl(XElement pElement)
        {
            Type type;
            if (!ControlTypes.TryGetValue((string)pElement.Attribute("Type") ?? "", out type)) type = pElement.Name == "Band" ? typeof(Band) : typeof(XRLabel);
            var control = (XRControl)Activator.CreateInstance(type);
            control.Name = (string)pElement.Attribute("Name") ?? "";
            control.Text = (string)pElement.Attribute("Text") ?? "";
            control.Visible = (bool?)pElement.Attribute("Visible") ?? true;
            control.LeftF = (float?)pElement.Attribute("Left") ?? 0;
            control.TopF = (float?)pElement.Attribute("Top") ?? 0;
            control.WidthF = (float?)pElement.Attribute("Width") ?? control.WidthF;
            control.HeightF = (float?)pElement.Attribute("Height") ?? control.HeightF;
            TextAlignment align;
            if (Enum.TryParse((string)pElement.Attribute("Align") ?? "", out align)) control.TextAlignment = align;
            var color = (int?)pElement.Attribute("ForeColor");
            if (color != null) control.ForeColor = Color.FromArgb(color.Value);
            var padding = ((string)pElement.Attribute("Padding") ?? "").Split(',').Where(s => s.Length > 0).Select(int.Parse).ToArray();
            if (padding.Length == 4) control.Padding = new PaddingInfo(padding[0], padding[1], padding[2], padding[3], 100F);
            control.Font = LoadFont(pElement);
            foreach (var b in pElement.Elements("Binding"))
                control.DataBindings.Add((string)b.Attribute("Property"), null, (string)b.Attribute("Member"), (string)b.Attribute("Format"));
            var label = control as XRLabel;
            if (label != null) label.Multiline = (bool?)pElement.Attribute("Multiline") ?? false;
            var pivot = control as XRPivotGrid;
            if (pivot != null)
                foreach (var f in pElement.Elements("Field"))
                {
                    var field = pivot.Fields.Add((string)f.Attribute("Name"), (PivotArea)Enum.Parse(typeof(PivotArea), (string)f.Attribute("Area")));
                    field.Caption = (string)f.Attribute("Caption");
                    field.Width = (int)f.Attribute("Width");
                    field.CellFormat.FormatString = (string)f.Attribute("Format");
                    field.GrandTotalCellFormat.FormatString = (string)f.Attribute("GrandTotalFormat");
                }
            var detail = control as DetailReportBand;
            if (detail != null) detail.DataMember = (string)pElement.Attribute("DataMember") ?? "";
            foreach (var child in pElement.Elements("Control")) control.Controls.Add(LoadControl(child));
            foreach (var child in pElement.Elements("Band"))
            {
                if (detail != null) detail.Bands.Add((Band)LoadControl(child));
                else control.Controls.Add(LoadControl(child));
            }
            return control;
        }

        /// <summary>
        /// Writes the bands, their controls and bindings, and the page settings as XML.
        /// </summary>
        public void SaveLayout(Stream pStream)
        {
            new XElement("Report", new XAttribute("Name", Name ?? ""), new XAttribute("Paper", PaperKind), new XAttribute("Landscape", Landscape),
                new XAttribute("Margins", string.Join(",", Margins.Left, Margins.Right, Margins.Top, Margins.Bottom)),
                SaveFont(Font), Bands.Select(SaveControl)).Save(pStream);
        }

        public void SaveLayout(string pFile)
        {
            using (var stream = File.Create(pFile)) SaveLayout(stream);
        }

        /// <summary>
        /// Saves the layout; without pThrowOnError a file that cannot be written is left as it is.
        /// </summary>
        public void SaveLayout(string pFile, bool pThrowOnError)
        {
            try
            {
                SaveLayout(pFile);
            }
            catch (Exception)
            {
                if (pThrowOnError) throw;
            }
        }

        /// <summary>
        /// Replaces the bands and page settings with those of a layout written by SaveLayout.
        /// </summary>
        public void LoadLayout(Stream pStream)
        {
            // This reads only the XML that SaveLayout here writes, unlike DevExpress, which loads
            // its own .repx layouts. A layout without a Paper, Landscape or Margins attribute
            // makes the parse or cast throw, and Name and Font keep their values when the layout
            // gives none.
            var root = XElement.Load(pStream);
            if (!string.IsNullOrEmpty((string)root.Attribute("Name"))) Name = (string)root.Attribute("Name");
            PaperKind = (PaperKind)Enum.Parse(typeof(PaperKind), (string)root.Attribute("Paper"));
            Landscape = (bool)root.Attribute("Landscape");
            var m = ((string)root.Attribute("Margins")).Split(',').Select(int.Parse).ToArray();
            Margins = new Margins(m[0], m[1], m[2], m[3]);
            Font = LoadFont(root) ?? Font;
            Bands.Clear();
            foreach (var band in root.Elements("Band")) Bands.Add((Band)LoadControl(band));
        }

        #endregion
    }

    /// <summary>
    /// Lays a report out on pages (hundredths of an inch): the margin bands and the page header
    /// and footer on every page; between them the group header, the detail band once per row of
    /// the report's data (each detail report's bands for its rows after it), the group footer.
    /// A band that does not fit goes to the next page; a tall band (a pivot grid) is split.
    /// </summary>
    internal class ReportWriter
    {
        private readonly XtraReport _Report;
        private readonly List<PrintPage> _Pages = new List<PrintPage>();
        private readonly List<DataRow> _Context = new List<DataRow>();
        private readonly Size _Size;
        private PrintPage _Page;
        private float _Y, _Top, _Bottom;

        public ReportWriter(XtraReport pReport)
        {
            _Report = pReport;
            _Size = new Size(pReport.PageWidth, pReport.PageHeight);
            if (pReport.Landscape && _Size.Width < _Size.Height) _Size = new Size(_Size.Height, _Size.Width);
        }

        private IEnumerable<T> Bands<T>(IEnumerable<Band> pBands) where T : Band
        {
            return pBands.OfType<T>().Where(b => b.Visible && b.GetType() == typeof(T));
        }

        public List<PrintPage> Write()
        {
            var rows = ListSource.GetRows(_Report.DataSource, _Report.DataMember);
            WriteBody(_Report.Bands, rows);
            if (_Page == null) NewPage();
            EndPage();
            return _Pages;
        }

        private void WriteBody(IEnumerable<Band> pBands, List<DataRow> pRows)
        {
            var rows = pRows ?? new List<DataRow> { null };
            Within(rows.FirstOrDefault(), () => { foreach (var band in Bands<GroupHeaderBand>(pBands)) Place(band); });
            foreach (var row in rows)
                Within(row, () =>
                {
                    foreach (var band in Bands<DetailBand>(pBands)) Place(band);
                    foreach (var detail in Bands<DetailReportBand>(pBands)) WriteBody(detail.Bands, DetailRows(detail, row));
                });
            Within(rows.LastOrDefault(), () => { foreach (var band in Bands<GroupFooterBand>(pBands)) Place(band); });
        }

        private void Within(DataRow pRow, Action pAction)
        {
            if (pRow != null) _Context.Insert(0, pRow);
            pAction();
            if (pRow != null) _Context.RemoveAt(0);
        }

        /// <summary>
        /// The rows of a detail report: for "table.relation", the rows related to the current row.
        /// </summary>
        private List<DataRow> DetailRows(DetailReportBand pDetail, DataRow pMaster)
        {
            var source = pDetail.DataSource ?? _Report.DataSource;
            var parts = (pDetail.DataMember ?? "").Split('.');
            var set = source as DataSet;
            if (set != null && parts.Length > 1 && pMaster != null)
            {
                var relation = set.Relations[parts[parts.Length - 1]];
                if (relation != null && relation.ParentTable == pMaster.Table) return pMaster.GetChildRows(relation).ToList();
            }
            return ListSource.GetRows(source, pDetail.DataMember) ?? new List<DataRow>();
        }

        private void NewPage()
        {
            if (_Page != null) EndPage();
            _Page = new PrintPage { Size = _Size };
            _Pages.Add(_Page);
            var margins = _Report.Margins;
            foreach (var band in Bands<TopMarginBand>(_Report.Bands)) Draw(band, 0);
            foreach (var band in Bands<BottomMarginBand>(_Report.Bands)) Draw(band, _Size.Height - margins.Bottom);
            _Y = margins.Top;
            foreach (var band in Bands<PageHeaderBand>(_Report.Bands)) _Y += Draw(band, _Y);
            _Top = _Y;
            _Bottom = _Size.Height - margins.Bottom - Bands<PageFooterBand>(_Report.Bands).Sum(b => b.HeightF);
        }

        private void EndPage()
        {
            float y = _Bottom;
            foreach (var band in Bands<PageFooterBand>(_Report.Bands)) y += Draw(band, y);
        }

        /// <summary>
        /// Draws a band at a place of the page (margins, header, footer) and returns its height.
        /// </summary>
        private float Draw(Band pBand, float pY)
        {
            float height;
            foreach (var item in Render(pBand, out height))
            {
                item.Bounds.Offset(_Report.Margins.Left, pY);
                _Page.Items.Add(item);
            }
            return height;
        }

        /// <summary>
        /// Places a body band below the last one, breaking the page where it does not fit.
        /// </summary>
        private void Place(Band pBand)
        {
            float height;
            var items = Render(pBand, out height);
            if (_Page == null || (_Y + height > _Bottom && _Y > _Top)) NewPage();
            float shift = _Y;
            foreach (var item in items.OrderBy(i => i.Bounds.Top))
            {
                if (shift + item.Bounds.Bottom > _Bottom && shift + item.Bounds.Top > _Top)
                {
                    NewPage();
                    shift = _Y - item.Bounds.Top;
                }
                item.Bounds.Offset(_Report.Margins.Left, shift);
                _Page.Items.Add(item);
            }
            _Y = Math.Max(_Y, shift + height);
        }

        /// <summary>
        /// The band's controls as page items relative to the band, with their bound text.
        /// </summary>
        private List<PrintItem> Render(Band pBand, out float pHeight)
        {
            var items = new List<PrintItem>();
            float height = pBand.HeightF;
            Render(pBand, 0, 0, items, ref height);
            pHeight = height;
            return items;
        }

        private void Render(XRControl pParent, float pX, float pY, List<PrintItem> pItems, ref float pHeight)
        {
            foreach (var control in pParent.Controls.Where(c => c.Visible))
            {
                float x = pX + control.LeftF, y = pY + control.TopF;
                var pivot = control as XRPivotGrid;
                if (pivot != null)
                {
                    float pivotHeight;
                    var cells = pivot.Render(ListSource.GetRows(pivot.DataSource ?? _Report.DataSource, pivot.DataSource != null ? "" : _Report.DataMember),
                        control.GetFont(_Report.Font), out pivotHeight);
                    foreach (var cell in cells) cell.Bounds.Offset(x, y);
                    pItems.AddRange(cells);
                    pHeight = Math.Max(pHeight, y + pivotHeight);
                    continue;
                }
                var text = BoundText(control);
                var label = control as XRLabel;
                if (label != null && !label.Multiline) text = text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
                var item = new PrintItem
                {
                    Bounds = new RectangleF(x, y, control.WidthF, control.HeightF),
                    Text = text,
                    Font = control.GetFont(_Report.Font),
                    ForeColor = control.ForeColor,
                    Alignment = control.TextAlignment,
                    Padding = control.Padding
                };
                // A label grows (and its band with it) until all its lines show.
                float needed = label != null ? PageDrawing.TextHeight(item) : 0;
                if (needed > item.Bounds.Height)
                {
                    item.Bounds.Height = needed;
                    pHeight = Math.Max(pHeight, item.Bounds.Bottom);
                }
                pItems.Add(item);
                Render(control, x, y, pItems, ref pHeight);
            }
        }

        /// <summary>
        /// The control's text, or the formatted value its Text binding names: looked up in the
        /// current rows (innermost first), else in the first row of the table the member names.
        /// </summary>
        private string BoundText(XRControl pControl)
        {
            var binding = pControl.DataBindings.FirstOrDefault(b => b.PropertyName == "Text" && !string.IsNullOrEmpty(b.DataMember));
            if (binding == null) return pControl.Text ?? "";
            var parts = binding.DataMember.Split('.');
            var column = parts[parts.Length - 1];
            var row = _Context.FirstOrDefault(r => r.Table.Columns.Contains(column));
            if (row == null)
            {
                var source = binding.DataSource ?? _Report.DataSource;
                var rows = ListSource.GetRows(source, parts.Length > 1 ? string.Join(".", parts.Take(parts.Length - 1)) : "") ?? new List<DataRow>();
                var set = source as DataSet;
                if (set != null) rows = rows.Concat(set.Tables.Cast<DataTable>().Where(t => t.Rows.Count > 0).Select(t => t.Rows[0])).ToList();
                row = rows.FirstOrDefault(r => r.Table.Columns.Contains(column));
            }
            var value = ListSource.GetValue(row, column);
            if (value == null) return "";
            var format = binding.FormatString;
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value);
            if (format.Contains("{0")) return string.Format(format, value);
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(format, null) : Convert.ToString(value);
        }
    }

    /// <summary>
    /// Shows a report's pages in a preview window (with print and PDF export) or sends them to a printer.
    /// </summary>
    public class ReportPrintTool
    {
        private readonly XtraReport _Report;

        public ReportPrintTool(XtraReport pReport) { _Report = pReport; }

        public void ShowPreviewDialog()
        {
            var pages = _Report.CreatePages();
            using (var form = new Form())
            {
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
                foreach (var p in pages) panel.Controls.Add(new PictureBox { Image = PageDrawing.ToBitmap(p), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
                var tools = new ToolStrip { Dock = DockStyle.Top };
                tools.Items.Add("列印", null, (s, e) =>
                {
                    using (var dialog = new PrintDialog())
                        if (dialog.ShowDialog(form) == DialogResult.OK) Print(pages, dialog.PrinterSettings.PrinterName);
                });
                tools.Items.Add("匯出 PDF", null, (s, e) =>
                {
                    using (var dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = _Report.Name })
                        if (dialog.ShowDialog(form) == DialogResult.OK)
                            using (var stream = File.Create(dialog.FileName)) PageDrawing.WritePdf(pages, stream);
                });
                form.Controls.Add(panel);
                form.Controls.Add(tools);
                form.Text = string.IsNullOrEmpty(_Report.Name) ? "Preview" : _Report.Name;
                form.Size = new Size(900, 900);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog();
                foreach (PictureBox box in panel.Controls) box.Image.Dispose();
            }
        }

        public void Print(string pPrinterName)
        {
            Print(_Report.CreatePages(), pPrinterName);
        }

        private void Print(List<PrintPage> pPages, string pPrinterName)
        {
            int index = 0;
            using (var document = new PrintDocument())
            {
                document.DocumentName = _Report.Name ?? "";
                if (!string.IsNullOrEmpty(pPrinterName)) document.PrinterSettings.PrinterName = pPrinterName;
                document.DefaultPageSettings.Landscape = _Report.Landscape;
                // Each page goes as a picture at 300 dpi: Mono places text on a printer's page
                // apart from lines and pictures.
                document.PrintPage += (s, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    using (var picture = PageDrawing.ToBitmap(pPages[index], 3))
                        e.Graphics.DrawImage(picture, 0, 0, pPages[index].Size.Width, pPages[index].Size.Height);
                    index++;
                    e.HasMorePages = index < pPages.Count;
                };
                if (pPages.Count > 0) document.Print();
            }
        }
    }

    /// <summary>
    /// The report designer: not part of this stand-in; it tells the user so.
    /// </summary>
    public class ReportDesignTool
    {
        private readonly XtraReport _Report;

        public ReportDesignTool(XtraReport pReport) { _Report = pReport; }

        public void ShowRibbonDesignerDialog()
        {
            MessageBox.Show("The report designer is not available in this build.", "Report designer");
        }
    }
}

namespace DevExpress.XtraReports.UI.PivotGrid
{
    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
        public bool IsColumn { get; set; }
        public PivotGridValueType ValueType { get; set; }
        public object Value { get; set; }
        public string DisplayText { get; set; }
        public XRPivotGridField Field { get; set; }
        public XRPivotGridField DataField { get; set; }
    }

    public class PivotCellDisplayTextEventArgs : EventArgs
    {
        public PivotGridValueType RowValueType { get; set; }
        public XRPivotGridField DataField { get; set; }
    }

    public class PivotFieldValueInfo
    {
        public PivotGridValueType ValueType { get; set; }
    }

    /// <summary>
    /// A data cell about to be printed; the handler may change its Appearance (font, colours).
    /// </summary>
    public class CustomExportCellEventArgs : EventArgs
    {
        public PivotFieldValueInfo RowValue { get; set; } = new PivotFieldValueInfo();
        public PivotFieldValueInfo ColumnValue { get; set; } = new PivotFieldValueInfo();
        public XRPivotGridField DataField { get; set; }
        public object Value { get; set; }
        public string Text { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.XtraReports.UI.PivotGrid;

    public class XRPivotGridField : PivotGridFieldBase { }

    /// <summary>
    /// A pivot table printed in a band: header rows with the column values, a row per row value
    /// combination, the data fields summed in each cell and the grand totals. Without its own
    /// DataSource it uses the report's.
    /// </summary>
    public class XRPivotGrid : XRControl
    {
        public PivotGridFieldCollection<XRPivotGridField> Fields { get; } = new PivotGridFieldCollection<XRPivotGridField>();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public object DataSource { get; set; }
        public event EventHandler<PivotFieldDisplayTextEventArgs> FieldValueDisplayText;
        public event EventHandler<CustomExportCellEventArgs> PrintCell;

        /// <summary>
        /// Takes the field list of a saved pivot layout (one "field|area|caption|width" line each,
        /// as PivotGridControl.SaveLayoutToStream writes).
        /// </summary>
        public void RestoreLayoutFromStream(Stream pStream)
        {
            Fields.Clear();
            var reader = new StreamReader(pStream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split('|');
                PivotArea area;
                if (parts.Length < 3 || !Enum.TryParse(parts[1], out area)) continue;
                var field = Fields.Add(parts[0], area);
                field.Caption = parts[2];
                int width;
                if (parts.Length > 3 && int.TryParse(parts[3], out width)) field.Width = width;
            }
        }

        private string ValueText(bool pIsColumn, PivotItem pItem, int pLevel, XRPivotGridField pField, XRPivotGridField pDataField)
        {
            var value = pItem.ValueType == PivotGridValueType.Value ? pItem.Values[pLevel] : null;
            var e = new PivotFieldDisplayTextEventArgs
            {
                IsColumn = pIsColumn,
                ValueType = pItem.ValueType,
                Value = value,
                Field = pField,
                DataField = pDataField,
                DisplayText = pItem.ValueType == PivotGridValueType.GrandTotal ? "Grand Total" : PivotTable.ValueText(value)
            };
            FieldValueDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        private static TextAlignment Align(AppearanceObject pAppearance, TextAlignment pDefault)
        {
            switch (pAppearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Near: return TextAlignment.MiddleLeft;
                case HorzAlignment.Center: return TextAlignment.MiddleCenter;
                case HorzAlignment.Far: return TextAlignment.MiddleRight;
                default: return pDefault;
            }
        }

        /// <summary>
        /// The pivot of the rows as bordered cells from (0, 0), and its height.
        /// </summary>
        internal List<PrintItem> Render(IList<DataRow> pRows, Font pFont, out float pHeight)
        {
            var table = PivotTable.Build(pRows, Fields, true, null);
            var items = new List<PrintItem>();
            var cellFont = Appearance.Cell.Font ?? pFont;
            float rowHeight = (float)Math.Ceiling(cellFont.SizeInPoints * 100 / 72 * 1.2 + 6);
            var padding = new PaddingInfo(2, 2, 0, 0, 100F);
            Action<float, float, float, float, string, Font, TextAlignment> cell = (x, y, w, h, text, font, align) =>
                items.Add(new PrintItem { Bounds = new RectangleF(x, y, w, h), Text = text ?? "", Font = font, Alignment = align, Padding = padding, Border = true });

            var dataFields = table.DataFields.Cast<XRPivotGridField>().ToList();
            var rowFields = table.RowFields.Cast<XRPivotGridField>().ToList();
            int levels = Math.Max(1, table.ColumnFields.Count) + (dataFields.Count > 1 ? 1 : 0);
            float rowWidth = rowFields.Sum(f => f.Width);
            float dataWidth = Math.Max(1, dataFields.Sum(f => f.Width));
            var headerFont = Appearance.FieldHeader.Font ?? pFont;
            var valueFont = Appearance.FieldValue.Font ?? pFont;

            // Header: row field captions, then the column values level by level (equal runs merged).
            float x0 = 0;
            foreach (var field in rowFields)
            {
                cell(x0, 0, field.Width, rowHeight * levels, field.Caption, headerFont, TextAlignment.MiddleCenter);
                x0 += field.Width;
            }
            for (int level = 0; level < table.ColumnFields.Count; level++)
            {
                float x = rowWidth;
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    var column = table.Columns[c];
                    if (column.ValueType == PivotGridValueType.GrandTotal)
                    {
                        if (level == 0)
                            cell(x, 0, dataWidth, rowHeight * levels, ValueText(true, column, 0, null, dataFields.FirstOrDefault()),
                                Appearance.FieldValueGrandTotal.Font ?? valueFont, Align(dataFields.Count > 0 ? dataFields[0].Appearance.FieldValueGrandTotal : new AppearanceObject(), TextAlignment.MiddleCenter));
                        x += dataWidth;
                        continue;
                    }
                    int span = 1;
                    while (c + span < table.Columns.Count && table.Columns[c + span].ValueType == PivotGridValueType.Value
                        && Enumerable.Range(0, level + 1).All(l => Equals(table.Columns[c + span].Values[l], column.Values[l]))) span++;
                    cell(x, rowHeight * level, dataWidth * span, rowHeight, ValueText(true, column, level, (XRPivotGridField)table.ColumnFields[level], null), valueFont, TextAlignment.MiddleCenter);
                    x += dataWidth * span;
                    c += span - 1;
                }
            }
            if (table.ColumnFields.Count == 0 || dataFields.Count > 1)
            {
                float x = rowWidth;
                foreach (var column in table.Columns)
                    foreach (var field in dataFields)
                    {
                        if (table.ColumnFields.Count == 0 || column.ValueType == PivotGridValueType.Value)
                            cell(x, rowHeight * (levels - 1), field.Width, rowHeight, field.Caption, headerFont, TextAlignment.MiddleCenter);
                        x += field.Width;
                    }
            }

            // Rows: the row values (an outer value only where it changes), then the data cells.
            float y = rowHeight * levels;
            for (int r = 0; r < table.Rows.Count; r++)
            {
                var row = table.Rows[r];
                float x = 0;
                if (row.ValueType == PivotGridValueType.GrandTotal)
                {
                    if (rowWidth > 0)
                        cell(0, y, rowWidth, rowHeight, ValueText(false, row, 0, null, dataFields.FirstOrDefault()), Appearance.FieldValueGrandTotal.Font ?? valueFont, TextAlignment.MiddleLeft);
                    x = rowWidth;
                }
                else
                    for (int level = 0; level < rowFields.Count; level++)
                    {
                        bool same = r > 0 && level < rowFields.Count - 1 && table.Rows[r - 1].ValueType == PivotGridValueType.Value
                            && Enumerable.Range(0, level + 1).All(l => Equals(table.Rows[r - 1].Values[l], row.Values[l]));
                        cell(x, y, rowFields[level].Width, rowHeight, same ? "" : ValueText(false, row, level, rowFields[level], null), valueFont, TextAlignment.MiddleLeft);
                        x += rowFields[level].Width;
                    }
                for (int c = 0; c < table.Columns.Count; c++)
                    foreach (var field in dataFields)
                    {
                        bool grand = table.IsGrandTotal(r, c);
                        var value = table.GetValue(r, c, field);
                        var e = new CustomExportCellEventArgs { DataField = field, Value = value, Text = field.FormatCell(value, grand) };
                        e.RowValue.ValueType = row.ValueType;
                        e.ColumnValue.ValueType = table.Columns[c].ValueType;
                        e.Appearance.Font = field.Appearance.Cell.Font ?? (grand ? Appearance.GrandTotalCell.Font : null) ?? cellFont;
                        PrintCell?.Invoke(this, e);
                        cell(x, y, field.Width, rowHeight, e.Text, e.Appearance.Font ?? cellFont, TextAlignment.MiddleRight);
                        x += field.Width;
                    }
                y += rowHeight;
            }
            pHeight = y;
            return items;
        }
    }
}
