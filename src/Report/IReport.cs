/*
 * Defines the report kinds and the contract that each report exposes: its data as a set or table,
 * a title, a filter message and footer layout.
 */
using rental.General;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace rental.Report
{
    public enum ReportType
    {
        InvoiceGL = 1,
        InvoiceTotalGrouping = 2,
        InvoiceBalanceDetails = 3,
        InvoiceOutstanding = 4
    }

    public interface IReport
    {
        DataSet GetDataSet();
        DataTable GetDataTable();
        String Title { get; set; }
        void SetFilter(String pMessage);
        /// <summary>
        /// The footer layout arrives as a stream, which the implementer reads into the given footer
        /// control.
        /// </summary>
        void SetFooterGridLayout(GridFooterControl pGridFooter, MemoryStream pStream);
    }
}
