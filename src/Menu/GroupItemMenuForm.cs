/*
 * Builds the action menu for one group of records, identified by GroupAutoID and Type. It offers
 * payment entry, payment history, receivable import, adding a receivable, a receivables listing,
 * and exit. Each button is enabled or not by a permission key built from the lower-cased Type and
 * the group id. LoadButtion must run after both are set, because that key is formed once, at call
 * time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Menu
{
    public class GroupItemMenuForm : memdb.controls.menuform
    {
        /// <summary>
        /// Defaults to Flat. It is read when the permission keys are built and again at click time,
        /// when it is passed to the invoice and expense screens.
        /// </summary>
        public EventType Type = EventType.Flat;
        private System.ComponentModel.IContainer components = null;

        public GroupItemMenuForm()
        {
            InitializeComponent();
        }

        public void LoadButtion(string pCaption)
        {
            // For Type Flat and GroupAutoID 5 this gives "flat", so gKey is "flat-group-5" and the
            // payment button checks "flat-group-5-pay-add-only".
            string gType = Type.ToString().ToLower();
            string gKey = gType + "-group-" + GroupAutoID.ToString();

            base.AddButton("繳款", "money", Keys.F2, 1, (sender, e) =>
            {
                // Null and -1 are passed along with the group id to open a new payment entry for
                // this group.
                Master.InvoiceEdit.ShowEditForm(null, GroupAutoID, -1, Type);
            }, null, Common.CheckUserKey(gKey + "-pay-add-only"));

            base.AddButton("繳款記錄", "card", Keys.F3, 1, (sender, e) =>
            {
                e.Args = new Master.InvoiceEdit.InvoiceArgs(Text.Replace("項目", "") + "繳款記錄",
                    GroupAutoID, -1, true, ExpenseType.Normal);
                Master.InvoiceEdit.OnShowListing(sender, e, Type);
            }, null, Common.CheckUserKey(gKey + "-pay"));

            base.AddButton("匯入應收費用", "save", Keys.None, 1, (sender2, e2) =>
            {
                Cursor = Cursors.WaitCursor;
                // Pumps pending messages so the wait cursor is painted before the import blocks
                // the UI thread.
                System.Windows.Forms.Application.DoEvents();
                Master.ExpenseEdit.Import();
                Cursor = Cursors.Default;
            }, null, Common.CheckUserKey(gKey + "-import"));

            this.AddButton("加入應收費用", "money", Keys.F5, 1, (sender, e) =>
            {
                Master.ExpenseEdit.ShowAddNewRecord(Master.ExpenseGridControl.GetNewRowByEmpty(), GroupAutoID, Type, true, ExpenseType.Normal);
            }, null, Common.CheckUserKey(gKey + "-exp-add-only"));

            base.AddButton(pCaption.Replace("項目", "") + "應收", "card", Keys.F6, 1, (sender, e) =>
            {
                // The listing title comes from the form's Text, while the button caption above
                // comes from pCaption.
                e.Args = new Master.InvoiceEdit.InvoiceArgs(this.Text.Replace("項目", "") + "應收",
                    GroupAutoID, -1, true, ExpenseType.Normal);
                Master.ExpenseEdit.OnShowListing(sender, e, Type);
            }, null, Common.CheckUserKey(gKey + "-exp"));

            base.AddButtonSpace(1);
            // Exit has no permission check and is always enabled.
            base.AddButton("退出", "cancel", Keys.F12, 1, (sender, e) => { Close(); }, null, true);

            // Called once every button has been added.
            RefreshButton();
        }

        public long GroupAutoID { set; get; }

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
            this.Text = "GroupItemMenuForm";
        }
    }
}
