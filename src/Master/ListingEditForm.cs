/*
 * Shows a modal dialog listing the names of one listing type from the Listings table. ShowForm
 * creates the form, fills it through LoadData and shows it; Save and Cancel close it by setting
 * DialogResult.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master {
    public partial class ListingEditForm : Form {
        public ListingType Type = ListingType.Area;

        public ListingEditForm() {
            InitializeComponent();
            Common.InitGridControl(aMainGrid, Common.GetFont(14, FontStyle.Regular), false);
        }

        public void LoadData(string pCaption, ListingType pType) {
            // The enum is cast to int so lst_type is compared as a number; rows come back ordered
            // by _auto_id.
            DataTable aTable = Common.DBController.Fill($"select _auto_id, lst_name from Listings where lst_type = {(int)pType} order by _auto_id");
            DataView aView = new DataView(aTable);
            // The grid shows only lst_name, its one defined column.
            aMainGrid.DataSource = aView;
            aCaption.Text = pCaption;
        }

        private void aCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        private void aSave_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
        }

        private void aAdd_Click(object sender, EventArgs e) {

        }

        private void aDelete_Click(object sender, EventArgs e) {

        }

        public static void ShowForm(string pCaption, ListingType pType) {
            // The using block disposes the form after ShowDialog returns, because closing a modal
            // form only hides it.
            using (ListingEditForm aForm = new ListingEditForm()) {
                aForm.LoadData(pCaption, pType);
                if (aForm.ShowDialog() == DialogResult.OK) {
                }
            }
        }
    }

}
