/*
 * Builds the accounting menu. The constructor adds four buttons on F1 to F4, and each one calls a
 * Master editor's OnShowListing with the click's sender and arguments. It then adds spacers and an
 * Escape exit button, and calls RefreshButton last. Each accounting button passes
 * Common.CheckUserKey for its own key as the last AddButton argument, while the exit button passes
 * true.
 */
using System;

using System.Windows.Forms;
using memdb;
using memdb.controls;

namespace rental.Menu
{
    public class AccountMenuForm : menuform
    {
        private System.ComponentModel.IContainer components = null;

        public AccountMenuForm()
        {
            this.InitializeComponent();

            this.AddButton("會計科目", "card", Keys.F1, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.ChartOfAccountEdit.OnShowListing(sender, e);
            }), null, Common.CheckUserKey("acc"));

            // The payment, general ledger and bank buttons follow the same pattern as the chart of
            // accounts button, each with its own key beginning acc-.
            this.AddButton("付款資料", "card", Keys.F2, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.PaymentLotEdit.OnShowListing(sender, e);
            }), null, Common.CheckUserKey("acc-payment"));

            this.AddButton("總賬日記賬", "card", Keys.F3, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.GLEdit.OnShowListing(sender, e);
            }), null, Common.CheckUserKey("acc-gl"));
            this.AddButton("銀行/現金資料", "card", Keys.F4, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                rental.Master.BankEdit.OnShowListing(sender, e);
            }), null, Common.CheckUserKey("acc-bank"));

            this.AddButtonSpace(2);
            this.AddButtonSpace(1);
            // Unlike the four buttons above, the exit button passes 2 as its fourth argument.
            this.AddButton("退出", "cancel", Keys.Escape, 2, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
            {
                this.Close();
            }), null, true);

            // Called only once every button and spacer has been added.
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
            this.Text = "AccountMenuForm";
        }
    }
}
