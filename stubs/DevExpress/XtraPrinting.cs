// Stand-in for DevExpress.XtraPrinting: alignment, padding and export options, and printed pages drawn on screen, on a printer and into a PDF file (PDFsharp).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting
{
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }
    public enum TextExportMode { Value, Text }

    public struct PaddingInfo
    {
        public int Left, Right, Top, Bottom;
        public float Dpi;
        public PaddingInfo(int pLeft, int pRight, int pTop, int pBottom, float pDpi)
        {
            Left = pLeft; Right = pRight; Top = pTop; Bottom = pBottom; Dpi = pDpi;
        }
    }

    public class XlsxExportOptions
    {
        public bool ShowGridLines { get; set; } = true;
        public TextExportMode TextExportMode { get; set; }
        public bool RawDataMode { get; set; }
    }

    /// <summary>
    /// A piece of text in a box on a page; positions in hundredths of an inch.
    /// </summary>
    internal class PrintItem
    {
        public RectangleF Bounds;
        public string Text = "";
        public Font Font;
        public Color ForeColor = Color.Black;
        public Color BackColor = Color.Empty;
        public TextAlignment Alignment;
        public PaddingInfo Padding;
        public bool Border;
    }

    internal class PrintPage
    {
        public Size Size;
        public List<PrintItem> Items = new List<PrintItem>();
    }

    /// <summary>
    /// Draws pages with GDI+ (preview, printer) and writes them to PDF with PDFsharp.
    /// </summary>
    internal static class PageDrawing
    {
        private static int Column(TextAlignment pAlignment) { return pAlignment.ToString().EndsWith("Center") ? 1 : pAlignment.ToString().EndsWith("Right") ? 2 : 0; }
        private static int Row(TextAlignment pAlignment) { return pAlignment.ToString().StartsWith("Middle") ? 1 : pAlignment.ToString().StartsWith("Bottom") ? 2 : 0; }

        private static RectangleF Inner(PrintItem pItem)
        {
            // Padding is taken as hundredths of an inch whatever its Dpi, unlike DevExpress, where
            // the sides are counted in units of 1/Dpi inch.
            var p = pItem.Padding;
            return new RectangleF(pItem.Bounds.X + p.Left, pItem.Bounds.Y + p.Top,
                Math.Max(1, pItem.Bounds.Width - p.Left - p.Right), Math.Max(1, pItem.Bounds.Height - p.Top - p.Bottom));
        }

        /// <summary>
        /// Draws a page on a surface whose unit is a hundredth of an inch.
        /// </summary>
        public static void Draw(Graphics pGraphics, PrintPage pPage)
        {
            var alignments = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            foreach (var item in pPage.Items)
            {
                if (item.BackColor.A > 0)
                    using (var brush = new SolidBrush(item.BackColor)) pGraphics.FillRectangle(brush, item.Bounds);
                if (item.Border) pGraphics.DrawRectangle(Pens.Black, item.Bounds.X, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
                if (string.IsNullOrEmpty(item.Text)) continue;
                using (var format = new StringFormat { Alignment = alignments[Column(item.Alignment)], LineAlignment = alignments[Row(item.Alignment)] })
                using (var brush = new SolidBrush(item.ForeColor))
                    pGraphics.DrawString(item.Text, item.Font, brush, Inner(item), format);
            }
        }

        private static Graphics _Measure;

        /// <summary>
        /// The height the item needs to show all its text, wrapped at its width.
        /// </summary>
        public static float TextHeight(PrintItem pItem)
        {
            if (string.IsNullOrEmpty(pItem.Text)) return 0;
            if (_Measure == null)
            {
                var bitmap = new Bitmap(1, 1);
                bitmap.SetResolution(100, 100);
                _Measure = Graphics.FromImage(bitmap);
                _Measure.PageUnit = GraphicsUnit.Pixel;
            }
            return _Measure.MeasureString(pItem.Text, pItem.Font, new SizeF(Inner(pItem).Width, 100000F)).Height + pItem.Padding.Top + pItem.Padding.Bottom;
        }

        /// <summary>
        /// The page as a picture, pScale pixels a hundredth of an inch.
        /// </summary>
        public static Bitmap ToBitmap(PrintPage pPage, int pScale = 1)
        {
            var bitmap = new Bitmap(pPage.Size.Width * pScale, pPage.Size.Height * pScale);
            bitmap.SetResolution(100, 100);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(pScale, pScale);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                Draw(g, pPage);
            }
            return bitmap;
        }

        /// <summary>
        /// Splits text into lines that fit a width: at line breaks, then before a word or any
        /// character (Chinese has no spaces) that would pass the width.
        /// </summary>
        private static List<string> Wrap(string pText, double pWidth, Func<string, double> pMeasure)
        {
            var lines = new List<string>();
            foreach (var paragraph in pText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                if (pMeasure(paragraph) <= pWidth)
                {
                    lines.Add(paragraph);
                    continue;
                }
                var line = "";
                foreach (var ch in paragraph)
                {
                    if (line.Length > 0 && pMeasure(line + ch) > pWidth)
                    {
                        int space = line.LastIndexOf(' ');
                        if (ch != ' ' && space > 0)
                        {
                            lines.Add(line.Substring(0, space));
                            line = line.Substring(space + 1);
                        }
                        else
                        {
                            lines.Add(line);
                            line = "";
                        }
                        if (ch == ' ') continue;
                    }
                    line += ch;
                }
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Whether a character is drawn with the Chinese font (CJK scripts and full-width forms).
        /// </summary>
        private static bool IsChinese(char pChar)
        {
            return pChar >= '\u2e80';
        }

        /// <summary>
        /// The text cut where it changes between the item's own font and the Chinese font.
        /// </summary>
        private static List<KeyValuePair<string, XFont>> Runs(string pText, XFont pFont, XFont pChinese)
        {
            var runs = new List<KeyValuePair<string, XFont>>();
            int start = 0;
            for (int i = 1; i <= pText.Length; i++)
                if (i == pText.Length || IsChinese(pText[i]) != IsChinese(pText[start]))
                {
                    runs.Add(new KeyValuePair<string, XFont>(pText.Substring(start, i - start), IsChinese(pText[start]) ? pChinese : pFont));
                    start = i;
                }
            return runs;
        }

        private static double Ascent(XFont pFont)
        {
            return pFont.Size * pFont.FontFamily.GetCellAscent(pFont.Style) / pFont.FontFamily.GetEmHeight(pFont.Style);
        }

        /// <summary>
        /// Writes the pages to a PDF file, text as text: Latin in the item's font, Chinese in a font
        /// that has it (both embedded).
        /// </summary>
        public static void WritePdf(IList<PrintPage> pPages, Stream pStream)
        {
            FontFiles.Install();
            const double k = 0.72;
            var baseline = new XStringFormat { Alignment = XStringAlignment.Near, LineAlignment = XLineAlignment.BaseLine };
            using (var document = new PdfDocument())
            {
                foreach (var page in pPages)
                {
                    var pdfPage = document.AddPage();
                    pdfPage.Width = XUnit.FromPoint(page.Size.Width * k);
                    pdfPage.Height = XUnit.FromPoint(page.Size.Height * k);
                    using (var g = XGraphics.FromPdfPage(pdfPage))
                    {
                        foreach (var item in page.Items)
                        {
                            var box = new XRect(item.Bounds.X * k, item.Bounds.Y * k, item.Bounds.Width * k, item.Bounds.Height * k);
                            if (item.BackColor.A > 0) g.DrawRectangle(new XSolidBrush(XColor.FromArgb(item.BackColor.ToArgb())), box);
                            if (item.Border) g.DrawRectangle(new XPen(XColors.Black, 0.5), box);
                            if (string.IsNullOrEmpty(item.Text)) continue;
                            var style = (XFontStyleEx)(int)item.Font.Style;
                            var font = new XFont(item.Font.Name, item.Font.SizeInPoints, style);
                            var chinese = new XFont(FontFiles.Chinese, item.Font.SizeInPoints, style);
                            Func<string, double> measure = t => Runs(t, font, chinese).Sum(r => g.MeasureString(r.Key, r.Value).Width);
                            var inner = Inner(item);
                            var area = new XRect(inner.X * k, inner.Y * k, inner.Width * k, inner.Height * k);
                            var lines = Wrap(item.Text, area.Width, measure);
                            double height = Math.Max(font.GetHeight(), chinese.GetHeight());
                            double ascent = Math.Max(Ascent(font), Ascent(chinese));
                            int row = Row(item.Alignment), column = Column(item.Alignment);
                            double top = row == 0 ? area.Top : row == 1 ? area.Top + (area.Height - lines.Count * height) / 2 : area.Bottom - lines.Count * height;
                            var brush = new XSolidBrush(XColor.FromArgb(item.ForeColor.ToArgb()));
                            foreach (var line in lines)
                            {
                                double x = area.Left + (area.Width - measure(line)) * column / 2;
                                foreach (var run in Runs(line, font, chinese))
                                {
                                    g.DrawString(run.Key, run.Value, brush, x, top + ascent, baseline);
                                    x += g.MeasureString(run.Key, run.Value).Width;
                                }
                                top += height;
                            }
                        }
                    }
                }
                if (document.PageCount == 0) document.AddPage();
                document.Save(pStream, false);
            }
        }
    }

    /// <summary>
    /// Hands PDFsharp font files found by fontconfig: for a family its best match, for the
    /// family named Chinese one that covers Traditional Chinese. A font without a bold face is
    /// made bold by PDFsharp.
    /// </summary>
    internal class FontFiles : IFontResolver
    {
        public const string Chinese = "Chinese";
        private static readonly object Lock = new object();
        private static readonly Dictionary<string, string> Files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void Install()
        {
            lock (Lock)
            {
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FontFiles();
            }
        }

        private static string Find(string pFamily)
        {
            lock (Lock)
            {
                string file;
                if (Files.TryGetValue(pFamily, out file)) return file;
                // For Chinese only fonts that have it (fc-list), as fc-match goes on to any font.
                var pattern = pFamily == Chinese ? ":lang=zh-tw" : pFamily.Replace("\"", "").Replace(":", "");
                file = Run(pFamily == Chinese ? "fc-list" : "fc-match", (pFamily == Chinese ? "" : "-s ") + "-f \"%{file}\\n\" \"" + pattern + "\"").FirstOrDefault(Usable) ?? Scan();
                Files[pFamily] = file;
                return file;
            }
        }

        private static bool Usable(string pFile)
        {
            return pFile != null && File.Exists(pFile) && pFile.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> Run(string pProgram, string pArguments)
        {
            try
            {
                var info = new ProcessStartInfo(pProgram, pArguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                using (var process = Process.Start(info))
                {
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return output.Split('\n').Select(l => l.Trim()).ToList();
                }
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        private static string Scan()
        {
            var folders = new[] { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };
            var files = folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f))
                .SelectMany(f => Directory.GetFiles(f, "*.ttf", SearchOption.AllDirectories)).ToList();
            return files.FirstOrDefault(f => Path.GetFileName(f).StartsWith("DroidSansFallback", StringComparison.OrdinalIgnoreCase)) ?? files.FirstOrDefault();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            var file = Find(familyName);
            return file == null ? null : new FontResolverInfo(file, isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }
    }
}
