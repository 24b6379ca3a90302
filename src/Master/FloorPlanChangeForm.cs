/*
 * Renames one code inside a floor plan section. ShowForm reads the section row together with its
 * floor plan's caption and id, then opens this dialog with the current code in both boxes. On OK
 * it replaces each matching entry in the section's comma-separated fls_basecolumn list and then
 * renames the matching Flat rows of that floor plan. The dialog closes with OK only after IsValid
 * passes and the user confirms. The three properties expose the caption and the two text boxes so
 * ShowForm can fill and read them.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using EvlaViaCore.General;
using static EvlaViaCore.General.Message;
using EvlaViaCore.Database;

namespace rental.Master
{
    public partial class FloorPlanChangeForm : Form
    {
        public FloorPlanChangeForm()
        {
            InitializeComponent();
        }

        public string FormCaption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }

        public string OldCode
        {
            get { return aOldCode.Text; }
            set { aOldCode.Text = value; }
        }

        public string NewCode
        {
            get { return aNewCode.Text; }
            set { aNewCode.Text = value; }
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            if (!IsValid()) return;

            // If the user declines, DialogResult stays unset, so the dialog remains open for
            // another try.
            if (Common.ShowMessage("這動作沒法復原，是否確定更改？", MessageType.OKCancel) == DialogResult.OK)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        public bool IsValid()
        {
            bool ret = true;

            // Only an empty new code is rejected here. A value equal to the old one passes and is
            // treated by ShowForm as no change.
            if (string.IsNullOrEmpty(aNewCode.Text))
            {
                Common.ShowMessage("請輸入新編號！", MessageType.Stop);
                aNewCode.Focus();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns true only when both updates succeed. A missing section, a cancelled dialog or an
        /// unchanged code all return false without writing to the database.
        /// </summary>
        public static bool ShowForm(long pSectionAutoID, string pSectionItemKey)
        {
            FloorPlanChangeForm form = new FloorPlanChangeForm();
            bool ret = false;

            // pSectionAutoID is a long, so the formatted query holds only its digits.
            DataTable dtSection = Common.DBController.Fill(string.Format(@"select FloorPlanSection.* 
                                                                            , FloorPlan.flr_caption, FloorPlan._auto_id as flr_auto_id
                                                                            from FloorPlanSection 
                                                                            left join FloorPlan on FloorPlan._auto_id = FloorPlanSection.fls_flr_auto_id
                                                                            where FloorPlanSection._auto_id = {0}", pSectionAutoID));

            if (dtSection.Rows.Count > 0)
            {
                form.NewCode = pSectionItemKey;
                form.OldCode = pSectionItemKey;
                form.FormCaption = dtSection.Rows[0]["flr_caption"].ToString();
                long flr_auto_id = Convert.ToInt64(memdb.main.GetValue(dtSection.Rows[0], "flr_auto_id", -1));

                string fls_basecolumn = dtSection.Rows[0]["fls_basecolumn"].ToString();
                // The split is on commas with no trimming, so an entry must equal the code
                // exactly, spaces included.
                string[] fls_basecols = fls_basecolumn.Split(",".ToArray());

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The comparison is case-sensitive, so changing only the letter case still
                    // counts as a change.
                    if (string.Compare(form.NewCode, form.OldCode, false) != 0)
                    {
                        // Example: the list A1,A2,A3 with old A2 and new B2 becomes A1,B2,A3. An
                        // entry that appears twice is replaced both times.
                        for (int i = 0; i < fls_basecols.Length; i++)
                        {
                            if (string.Compare(fls_basecols[i], form.OldCode, false) == 0)
                            {
                                fls_basecols[i] = form.NewCode;
                            }
                        }
                        string fls_basecolNew = string.Join(",", fls_basecols);

                        string strSQLSection = @"update FloorPlanSection
                                        set fls_basecolumn = @1
                                        where _auto_id = @0
                                        ";

                        CommandInfo ci = new CommandInfo(strSQLSection, EvlaViaCore.Database.CommandType.Text, false);
                        ci.AddParameter("@0", DbType.Int64, pSectionAutoID);
                        ci.AddParameter("@1", DbType.String, fls_basecolNew);
                        ret = Common.DBController.Execute(ci);

                        // Flat rows are renamed only after the section update succeeded.
                        if (ret)
                        {
                            string strSQLFlat = @"update [Flat]
                                        set flat_code = @2
                                        where flat_code = @1
                                        and flat_flr_auto_id = @0
                                        ";
                            // A unit of a box with a key (區域編號) is leased under "Key.Code", the code
                            // the floor plan looks its leases up by.
                            string fls_key = dtSection.Rows[0]["fls_key"].ToString();
                            // Example: with fls_key K, the update renames K.A2 to K.B2. With an
                            // empty key the bare codes A2 and B2 are used.
                            string prefix = string.IsNullOrEmpty(fls_key) ? "" : fls_key + ".";
                            ci = new CommandInfo(strSQLFlat, EvlaViaCore.Database.CommandType.Text, false);
                            ci.AddParameter("@0", DbType.Int64, flr_auto_id);
                            ci.AddParameter("@1", DbType.String, prefix + form.OldCode);
                            ci.AddParameter("@2", DbType.String, prefix + form.NewCode);
                            ret = Common.DBController.Execute(ci);
                        }

                        if (ret)
                        {
                            Common.ShowMessage("平面圖已更新。", MessageType.OK);
                        }
                        else
                        {
                            // ci holds whichever command ran last, so the error text comes from
                            // the update that failed.
                            Common.ShowMessage("發生錯誤︰" + ci.ErrorMessage, MessageType.Stop);
                        }
                    }
                }
            }
            else
            {
                Common.ShowMessage("找不到相關平面圖！", EvlaViaCore.General.Message.MessageType.Stop);
            }

            return ret;
        }
    }
}
