/*
 * Builds the flat report menu. It has one F2 button that opens MortgageDetailReport titled with
 * the button's caption, a help button on F1 that is given no click handler, and an exit button on
 * F12 rather than Escape; RefreshButton is called last.
 */
using System;

using System.Windows.Forms;
using memdb;
using memdb.controls;

namespace rental.Menu
{
    public class FlatReportMenuForm : menuform
    {
        private System.ComponentModel.IContainer components = null;

        public FlatReportMenuForm()
        {
            this.InitializeComponent();

            this.AddButton("物業按揭報表", "design", Keys.F2, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                // The sender is cast to button to read its Caption, so this handler expects to be
                // raised by a memdb button.
                Report.Account.MortgageDetailReport.OnShowForm(((button)sender).Caption);
            }), null, Common.CheckUserKey("report-flat-mortgage"));

            this.AddButtonSpace(2);
            this.AddButtonSpace(3);

            this.AddButton("說明", "help", Keys.F1, 1, null, null, true);

            this.AddButton("退出", "cancel", Keys.F12, 2, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                this.Close();
            }), null, true);

            this.RefreshButton();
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FlatReportMenu";
        }
    }
}
