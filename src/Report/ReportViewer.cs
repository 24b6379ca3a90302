using System.Data;
using System.IO;
using DevExpress.XtraReports.UI;
using rental.General;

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

        /// <summary>
        /// Prints a report through the viewer. A layout saved under pKey (Common.DesignReport)
        /// replaces the report's own. pDataView, when given, becomes the report's data under the
        /// name of its main table; a report that is an IReport also gets the title, the filter
        /// text and the footer grid.
        /// </summary>
        public static void PrintStandardReport(string pKey, XtraReport pReport, string pTitle, DataView pDataView, bool pPreview
            , GridFooterControl pGridFooter = null, string pFilter = "", MemoryStream pFooterLayout = null, bool pLandscape = false)
        {
            if (pReport == null) return;

            byte[] layout = string.IsNullOrEmpty(pKey) ? null : Common.GetBinaryFile(pKey);
            if (layout != null)
            {
                using (MemoryStream stream = new MemoryStream(layout))
                {
                    pReport.LoadLayout(stream);
                }
            }

            IReport report = pReport as IReport;
            if (pDataView != null)
            {
                DataTable table = pDataView.ToTable();
                string tableName = report != null && report.GetDataTable() != null ? report.GetDataTable().TableName : "MainTable";
                table.TableName = string.IsNullOrEmpty(tableName) ? "MainTable" : tableName;
                DataSet dataSet = new DataSet(report != null && report.GetDataSet() != null ? report.GetDataSet().DataSetName : "MainDataSet");
                dataSet.Tables.Add(table);
                pReport.DataSource = dataSet;
                pReport.DataMember = table.TableName;
            }

            if (report != null)
            {
                if (!string.IsNullOrEmpty(pTitle)) report.Title = pTitle;
                report.SetFilter(pFilter);
                if (pGridFooter != null) report.SetFooterGridLayout(pGridFooter, pFooterLayout);
            }
            if (pLandscape) pReport.Landscape = true;

            new ReportViewer().ShowReport(pReport, string.IsNullOrEmpty(pTitle) ? pKey : pTitle, pPreview, "");
        }
    }
}
