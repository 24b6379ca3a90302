/*
 * Builds the top-level report menu in the constructor. Each button opens one report, passes its
 * own caption as the report title, and is enabled by a per-report permission key. Two buttons are
 * added only under a condition: the F5 button depends on the EvlaVia.lic flag, and an invoice
 * report design button appears only when Common.IsDesigner() is true. The F7 button opens a nested
 * report menu whose path extends this menu's PathCaption.
 */
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using rental;
using rental.Report;
using rental.Master;
using System.ComponentModel;

namespace rental.Menu
{
    public class ReportMenuForm : memdb.controls.menuform
    {
        private System.ComponentModel.IContainer components;

        public ReportMenuForm()
        {
            // InitializeComponent below assigns a new container, so this null is replaced before
            // any use.
            components = null;
            InitializeComponent();

            base.AddButton("迷你倉合約報表", "design", Keys.F1, 1, (sender2, e2) =>
            {
                // The sender is cast to memdb.controls.button so the clicked button's caption
                // becomes the report title. The handlers below do the same.
                FlatSummaryReport.OnShowForm(((memdb.controls.button)sender2).Caption);
            }, null, Common.CheckUserKey("report-flatsum"));

            base.AddButton("迷你倉繳款報表", "design", Keys.F2, 1, (sender2, e2) =>
            {
                FlatPaymentGridReport.OnShowForm(((memdb.controls.button)sender2).Caption);
            }, null, Common.CheckUserKey("report-payment"));

            base.AddButton("迷你倉欠租報表", "design", Keys.F3, 1, (sender2, e2) =>
            {
                FlatOutstandingGridReport.OnShowForm(((memdb.controls.button)sender2).Caption);
            }, null, Common.CheckUserKey("report-outstanding"));

            base.AddButton("迷你倉應收賬款報表", "design", Keys.F4, 1, (sender2, e2) =>
            {
                FlatAgingGridReport.OnShowForm(((memdb.controls.button)sender2).Caption);
            }, null, Common.CheckUserKey("report-aging"));

            // When the flag is false, no F5 button is added at all, rather than a disabled one.
            if (EvlaVia.lic.UnlockFloorPlanCount)
            {
            base.AddButton("迷你倉出租率報表", "design", Keys.F5, 1, (sender2, e2) =>
            {
                FlatCountGridReport.OnShowForm(((memdb.controls.button)sender2).Caption);
            }, null, Common.CheckUserKey("report-ratio"));
            }

            base.AddButton("迷你倉應收報表", "design", Keys.F6, 1, (sender2, e2) =>
            {
                FlatExpenseReport.OnShowForm(((memdb.controls.button)sender2).Caption);
            }, null, Common.CheckUserKey("report-expense"));

            base.AddButton("物業按揭報表", "design", Keys.F7, 1, (sender2, e2) =>
            {
                // The submenu's path is this menu's PathCaption with ".7" appended.
                new FlatReportMenuForm().ShowForm(this, ((memdb.controls.button)sender2).Caption, this.PathCaption + ".7");
            }, null, Common.CheckUserKey("report-flat-menu"));

            if (Common.IsDesigner())
            {
                this.AddButton("Design Invoice Report", "design", Keys.None, 1, (sender2, e2) =>
                {
                    FlatInvoiceReport mRpt = new FlatInvoiceReport();
                    // Clone copies the data set's schema without its rows, so the designer gets
                    // the column layout and no data.
                    DataSet ds = mRpt.GetDataSet().Clone();
                    mRpt.DataSource = ds;
                    // The report is bound to the first table, so GetDataSet must return at least
                    // one table.
                    mRpt.DataMember = ds.Tables[0].TableName;
                    // Opens the report designer under the key "report_invoice" with the empty
                    // schema data set.
                    Common.DesignReport("report_invoice", mRpt, ds);
                }, null, true);
            }

            base.AddButtonSpace(3);
            // Exit has no permission check and is always enabled.
            base.AddButton("退出", "cancel", Keys.F12, 1, (sender, e) => { Close(); }, null, true);

            // Called after the last button is added, including any conditional ones.
            RefreshButton();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ReportMenuForm";
        }
    }
}
