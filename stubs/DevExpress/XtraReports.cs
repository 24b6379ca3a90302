// Stand-in for DevExpress.XtraReports and DevExpress.XtraPrinting: a report is bands of positioned text
// controls; it saves and loads its layout as XML, and its preview draws the bands' text on a page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public float X;
        public float Y;
        public PointFloat(float pX, float pY) { X = pX; Y = pY; }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }

    public struct PaddingInfo
    {
        public int Left, Right, Top, Bottom;
        public float Dpi;
        public PaddingInfo(int pLeft, int pRight, int pTop, int pBottom, float pDpi)
        {
            Left = pLeft; Right = pRight; Top = pTop; Bottom = pBottom; Dpi = pDpi;
        }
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
    using DevExpress.XtraPrinting;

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
    /// A control property bound to a column of the report's data.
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

    public class XRControl : Component
    {
        public XRControl() { Controls = new XRControlCollection(this); }

        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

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

    public class XRLabel : XRControl { }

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

    public class XtraReport : Component, DevExpress.XtraReports.IReport
    {
        public string Name { get; set; } = "";
        public BandCollection Bands { get; } = new BandCollection();
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool Landscape { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9.75F);
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public string PrinterName { get; set; } = "";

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

        private static readonly Dictionary<string, Type> BandTypes = new[]
        {
            typeof(TopMarginBand), typeof(BottomMarginBand), typeof(PageHeaderBand), typeof(PageFooterBand),
            typeof(DetailBand), typeof(GroupHeaderBand), typeof(GroupFooterBand), typeof(DetailReportBand)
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
            return new XElement(pControl is Band ? "Band" : "Control",
                new XAttribute("Type", pControl.GetType().Name), new XAttribute("Name", pControl.Name ?? ""),
                new XAttribute("Text", pControl.Text ?? ""), new XAttribute("Visible", pControl.Visible),
                new XAttribute("Left", pControl.LeftF), new XAttribute("Top", pControl.TopF),
                new XAttribute("Width", pControl.WidthF), new XAttribute("Height", pControl.HeightF),
                new XAttribute("Align", pControl.TextAlignment),
                SaveFont(pControl.Font), pControl.Controls.Select(SaveControl));
        }

        private static XRControl LoadControl(XElement pElement)
        {
            XRControl control;
            Type type;
            if (pElement.Name == "Band" && BandTypes.TryGetValue((string)pElement.Attribute("Type"), out type)) control = (XRControl)Activator.CreateInstance(type);
            else if (pElement.Name == "Band") control = new Band();
            else control = new XRLabel();
            control.Name = (string)pElement.Attribute("Name");
            control.Text = (string)pElement.Attribute("Text");
            control.Visible = (bool)pElement.Attribute("Visible");
            control.LeftF = (float)pElement.Attribute("Left");
            control.TopF = (float)pElement.Attribute("Top");
            control.WidthF = (float)pElement.Attribute("Width");
            control.HeightF = (float)pElement.Attribute("Height");
            control.TextAlignment = (TextAlignment)Enum.Parse(typeof(TextAlignment), (string)pElement.Attribute("Align"));
            control.Font = LoadFont(pElement);
            foreach (var child in pElement.Elements().Where(e => e.Name == "Control" || e.Name == "Band")) control.Controls.Add(LoadControl(child));
            return control;
        }

        /// <summary>
        /// Writes the bands, their controls and the page settings as XML.
        /// </summary>
        public void SaveLayout(Stream pStream)
        {
            new XElement("Report", new XAttribute("Paper", PaperKind), new XAttribute("Landscape", Landscape),
                new XAttribute("Margins", string.Join(",", Margins.Left, Margins.Right, Margins.Top, Margins.Bottom)),
                SaveFont(Font), Bands.Select(SaveControl)).Save(pStream);
        }

        public void SaveLayout(string pFile)
        {
            using (var stream = File.Create(pFile)) SaveLayout(stream);
        }

        /// <summary>
        /// Replaces the bands and page settings with those of a layout written by SaveLayout.
        /// </summary>
        public void LoadLayout(Stream pStream)
        {
            var root = XElement.Load(pStream);
            PaperKind = (PaperKind)Enum.Parse(typeof(PaperKind), (string)root.Attribute("Paper"));
            Landscape = (bool)root.Attribute("Landscape");
            var m = ((string)root.Attribute("Margins")).Split(',').Select(int.Parse).ToArray();
            Margins = new Margins(m[0], m[1], m[2], m[3]);
            Font = LoadFont(root) ?? Font;
            Bands.Clear();
            foreach (var band in root.Elements("Band")) Bands.Add((Band)LoadControl(band));
        }
    }

    /// <summary>
    /// Draws a report's bands, top to bottom, on pages of its paper size (100 units an inch), and
    /// shows them in a preview window or sends them to a printer.
    /// </summary>
    public class ReportPrintTool
    {
        private readonly XtraReport _Report;

        public ReportPrintTool(XtraReport pReport) { _Report = pReport; }

        internal static IEnumerable<Band> Flatten(IEnumerable<Band> pBands)
        {
            foreach (var band in pBands)
            {
                var detail = band as DetailReportBand;
                if (detail != null) { foreach (var b in Flatten(detail.Bands)) yield return b; }
                else yield return band;
            }
        }

        /// <summary>
        /// The pages as pictures.
        /// </summary>
        public List<Bitmap> CreatePages()
        {
            var size = PaperSize(_Report.PaperKind, _Report.Landscape);
            var pages = new List<Bitmap>();
            Bitmap page = null;
            Graphics g = null;
            float y = 0;
            var bands = Flatten(_Report.Bands).Where(b => b.Visible).ToList();
            var order = bands.OfType<TopMarginBand>().Cast<Band>()
                .Concat(bands.OfType<PageHeaderBand>()).Concat(bands.OfType<GroupHeaderBand>())
                .Concat(bands.OfType<DetailBand>()).Concat(bands.OfType<GroupFooterBand>())
                .Concat(bands.OfType<PageFooterBand>()).Concat(bands.OfType<BottomMarginBand>())
                .Concat(bands.Where(b => b.GetType() == typeof(Band))).ToList();
            foreach (var band in order)
            {
                if (page == null || y + band.HeightF > size.Height - _Report.Margins.Bottom)
                {
                    if (g != null) g.Dispose();
                    page = new Bitmap(size.Width, size.Height);
                    g = Graphics.FromImage(page);
                    g.Clear(Color.White);
                    pages.Add(page);
                    y = _Report.Margins.Top;
                }
                foreach (var control in band.Controls.Where(c => c.Visible))
                {
                    var rect = new RectangleF(_Report.Margins.Left + control.LeftF, y + control.TopF, control.WidthF, control.HeightF);
                    using (var brush = new SolidBrush(control.ForeColor))
                        g.DrawString(control.Text ?? "", control.GetFont(_Report.Font), brush, rect);
                }
                y += band.HeightF;
            }
            if (g != null) g.Dispose();
            return pages;
        }

        private static Size PaperSize(PaperKind pKind, bool pLandscape)
        {
            var size = pKind == PaperKind.Letter ? new Size(850, 1100) : pKind == PaperKind.A5 ? new Size(583, 827) : new Size(827, 1169);
            return pLandscape ? new Size(size.Height, size.Width) : size;
        }

        public void ShowPreviewDialog()
        {
            var pages = CreatePages();
            using (var form = new Form())
            {
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
                foreach (var p in pages) panel.Controls.Add(new PictureBox { Image = p, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
                form.Controls.Add(panel);
                form.Text = string.IsNullOrEmpty(_Report.Name) ? "Preview" : _Report.Name;
                form.Size = new Size(900, 900);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog();
            }
        }

        public void Print(string pPrinterName)
        {
            var pages = CreatePages();
            int index = 0;
            using (var document = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(pPrinterName)) document.PrinterSettings.PrinterName = pPrinterName;
                document.PrintPage += (s, e) =>
                {
                    e.Graphics.DrawImage(pages[index], 0, 0);
                    index++;
                    e.HasMorePages = index < pages.Count;
                };
                if (pages.Count > 0) document.Print();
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
        public string DisplayText { get; set; }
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

    public class CustomExportCellEventArgs : EventArgs
    {
        public PivotFieldValueInfo RowValue { get; set; } = new PivotFieldValueInfo();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.XtraReports.UI.PivotGrid;

    public class XRPivotGridField : PivotGridFieldBase { }

    public class XRPivotGrid : XRControl
    {
        public PivotGridFieldCollection<XRPivotGridField> Fields { get; } = new PivotGridFieldCollection<XRPivotGridField>();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public object DataSource { get; set; }
        public event EventHandler<PivotFieldDisplayTextEventArgs> FieldValueDisplayText;
        public event EventHandler<CustomExportCellEventArgs> PrintCell;

        /// <summary>
        /// Takes the field list of a saved pivot layout (one "field|area|caption" line each).
        /// </summary>
        public void RestoreLayoutFromStream(Stream pStream)
        {
            Fields.Clear();
            var reader = new StreamReader(pStream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split('|');
                if (parts.Length < 3) continue;
                var field = Fields.Add(parts[0], (PivotArea)Enum.Parse(typeof(PivotArea), parts[1]));
                field.Caption = parts[2];
            }
        }
    }
}
