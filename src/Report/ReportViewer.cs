using DevExpress.XtraReports.UI;

namespace rental.Report
{
    /// <summary>
    /// Shows a report in the preview window, or prints it straight to the given printer.
    /// </summary>
    public class ReportViewer
    {
        public void ShowReport(XtraReport pReport, string pName, bool pShowPreview, string pPrinterName)
        {
            if (string.IsNullOrEmpty(pReport.Name)) pReport.Name = pName;
            var tool = new ReportPrintTool(pReport);
            if (pShowPreview) tool.ShowPreviewDialog();
            else tool.Print(string.IsNullOrEmpty(pPrinterName) ? pReport.PrinterName : pPrinterName);
        }
    }
}
