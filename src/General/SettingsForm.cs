/*
 * Handles the settings dialog's events. Browse buttons fill path boxes from file and folder
 * pickers, check boxes enable or disable their dependent controls, and changing the
 * proportional-rent rounding fields redraws a rounding sample. The chart-of-accounts controls stay
 * disabled unless aChangeCOA is ticked. Changing one of those account pickers runs CheckCOAExist,
 * which counts FlatPayment rows using the currently saved account and shows a warning if any are
 * found. OnCheckCOA returns at once while Loading is true, so changes made then raise no warning.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.General;
using EvlaViaCore.FolderSelect;
using static rental.Common;


namespace rental.General
{
    public partial class SettingsForm : Form
    {
        private void aBrowseReportDesigner_Click(object sender, EventArgs e)
        {
            // The current text preselects the file name, and the filter lists only files named
            // ReportDesigner.exe. Cancelling leaves the text box unchanged.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = aReportDesigner.Text;
            ofd.Filter = "Report Designer|ReportDesigner.exe";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                aReportDesigner.Text = ofd.FileName;
            }
        }

        private void aImageBrowse_Click(object sender, EventArgs e)
        {
            FolderSelectDialog fs = new FolderSelectDialog();
            fs.Title = "請選擇文件夾";
            // The start folder is set only when the box has text; otherwise the dialog opens at
            // its own default.
            if (!string.IsNullOrEmpty(aImagePath.Text)) fs.InitialDirectory = aImagePath.Text;
            if (fs.ShowDialog())
            {
                aImagePath.Text = fs.FileName;
            }
        }
        
        /// <summary>
        /// Lets callers read, after the dialog closes, whether account mapping was unlocked for
        /// change.
        /// </summary>
        public bool ChangeCOA
        {
            get
            {
                return aChangeCOA.Checked;
            }
        }

        private void aChangeCOA_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCOATab();
        }

        private void RefreshCOATab()
        {
            // Only direct children of each tab page are toggled. Labels are skipped so their
            // captions stay enabled.
            foreach (TabPage page in aAccountTab.TabPages)
            {
                foreach (Control c in page.Controls)
                {
                    if (!(c is Label)) c.Enabled = aChangeCOA.Checked;
                }
            }
            // The system start date is locked and unlocked together with the account pages.
            aSystemInitDate.Enabled = aChangeCOA.Checked;
        }

        /// <summary>
        /// Missing settings count as in use: the -1 default fails the iKey &gt; -1 test, so result
        /// keeps its initial true. Example: a stored key of 15 with 3 matching FlatPayment rows
        /// gives true, and with 0 rows gives false.
        /// </summary>
        public bool CheckCOAExist(string pKey)
        {
            bool result = true;
            long iKey = Common.GetSetting(pKey, -1L);
            if (iKey > -1)
            {
                // iKey is a long, so the formatted text holds only digits and an optional sign.
                string xSql = string.Format("select count(*) as total from FlatPayment where flp_coa_auto_id = {0}", iKey);
                DataTable dt = Common.DBController.Fill(xSql);
                if (dt.Rows.Count > 0)

                {
                    // A null total leaves result at true.
                    if(!dt.Rows[0].IsNull("total"))
                    {
                        result = Convert.ToInt32(dt.Rows[0]["total"]) > 0;
                    }
                }
            }
            return result;
           
        }

        private void OnCheckCOA(object sender, EventArgs e)
        {
            if (Loading) return;

            bool found = false;
            // Each sender maps to the settings key of the account it edits. The check uses the
            // stored setting, not the newly chosen value. A sender with no match leaves found
            // false, so no warning appears.
            if (sender == aCOAMortgage) found = CheckCOAExist("coa_mortgage");
            else if (sender == aCOAMortgageInterest) found = CheckCOAExist("coa_mortgage_int");
            else if (sender == aCOALand) found = CheckCOAExist("coa_land");
            else if (sender == aCOARate) found = CheckCOAExist("coa_rate");
            else if (sender == aCOAFee) found = CheckCOAExist("coa_fee");
            else if (sender == aCOAInsurance) found = CheckCOAExist("coa_insurance");
            else if (sender == aCOAWater) found = CheckCOAExist("coa_water");
            else if (sender == aCOAElectric) found = CheckCOAExist("coa_electric");
            else if (sender == aCOAProfitLoss) found = CheckCOAExist("coa_pl");

            if (found)
            {
                Common.ShowMessage("此設定已經使用，改變有可能使舊資料發生錯誤！", EvlaViaCore.General.Message.MessageType.Warning);
            }
        }

        private void aContractReportTabPage_Click(object sender, EventArgs e)
        {

        }

        private void aLogo_DoubleClick(object sender, EventArgs e)
        {
       
        }

        private void aGeneralTabPage_Click(object sender, EventArgs e)
        {

        }

        private void aUseRentStartDay_CheckedChanged(object sender, EventArgs e)
        {
            aRentStartDay.Enabled = aUseRentStartDay.Checked;
        }

        private void label98_Click(object sender, EventArgs e)
        {

        }

        public void RefreshInvoiceCustomItem()
        {
            // The group's state is set first so the loop can copy it to each direct child.
            aInvoiceCustomItemGroup.Enabled = aInvoiceCustomItemEnabled.Checked;
            foreach(Control c in aInvoiceCustomItemGroup.Controls)
            {
                c.Enabled = aInvoiceCustomItemGroup.Enabled;
            }
        }

        private void aInvoiceCustomItemEnabled_CheckedChanged(object sender, EventArgs e)
        {
            RefreshInvoiceCustomItem();
        }

        private void aPrintDateFormatEnabled_CheckedChanged(object sender, EventArgs e)
        {
            aPrintDateFormat.Enabled = aPrintDateFormatEnabled.Checked;
        }

        private void aInvoiceShowPaymentMethod_CheckedChanged(object sender, EventArgs e)
        {
            aInvoiceShowPaymentMethodFormat.Enabled = aInvoiceShowPaymentMethod.Checked;
        }

        private void label103_Click(object sender, EventArgs e)
        {

        }

        private void aPrintContractCustomEnabled_CheckedChanged(object sender, EventArgs e)
        {
            aPrintContractCustomHeader1.Enabled = aPrintContractCustomEnabled.Checked;
            aPrintContractCustomHeader2.Enabled = aPrintContractCustomEnabled.Checked;
            aPrintContractCustomPersonNo.Enabled = aPrintContractCustomEnabled.Checked;
            aPrintContractCustomPersonName.Enabled = aPrintContractCustomEnabled.Checked;
            aPrintContractCustomPersonInfo.Enabled = aPrintContractCustomEnabled.Checked;
            aPrintContractCustomAgree.Enabled = aPrintContractCustomEnabled.Checked;
        }

        private void aShowProportionRentDecimal_TextChanged(object sender, EventArgs e)
        {
            RefreshProportionSample();
        }

        public void RefreshProportionSample()
        {
            string result = "";
            // The fixed sample is built from a double literal and shown with four decimals on the
            // left of the arrow.
            decimal sample = Convert.ToDecimal(123456.7899);
            int dec = Convert.ToInt32(aProportionRentDecimal.GetValue());
            decimal carry = aProportionRentDecimalCarry.GetValue();
            try
            {
                decimal v = Common.Rounding(sample, dec, carry);//123,456.7899
                // Example: dec 2 gives the format "n2", so the rounded value prints with two
                // decimals and group separators. Any negative dec falls back to "n0", which shows
                // no decimals.
                if (dec >= 0) 
                    result = v.ToString("n" + dec.ToString() );
                else result = v.ToString("n0");
                aProportionRentSample.Text = string.Format("{0}  >  {1}", sample.ToString("n4"), result);
            }
            catch (Exception ex)
            {
                // If rounding or formatting fails, the exception text replaces the sample so the
                // user sees why.
                aProportionRentSample.Text = ex.Message;
            }
        }

        private void aShowProportionRent_CheckedChanged(object sender, EventArgs e)
        {
            RefreshProportionSample();
        }

        private void aProportionRentDecimalCarry_TextChanged(object sender, EventArgs e)
        {
            RefreshProportionSample();
        }

        private void aFormatNextNumber_Click(object sender, EventArgs e)
        {
            AutoNumberSetupForm frm = new AutoNumberSetupForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// components holds designer-created parts and is disposed only on an explicit Dispose
        /// call, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
