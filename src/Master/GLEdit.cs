using System;
using System.Data;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Master
{
    /// <summary>
    /// 總賬日記賬: the paid FlatPayment lines (flp_pay_auto_id above -1, as Mortgage counts paid),
    /// by chart-of-account item and date. The first commit's SQL has no journal table of its own,
    /// so the listing only shows what the payment lines hold.
    /// </summary>
    public class GLEdit
    {
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            // The handler is attached before ReloadData so the first call fills the grid. Each
            // later reload runs the query again.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // Only lines with flp_pay_auto_id above -1 are listed. gl_date is the PaymentLot
                // date, or the line's own flp_date when no lot row matches. Sorting by _auto_id
                // last keeps lines of one item and date in a fixed order across reloads.
                DataTable lTable = Common.DBController.Fill(@"select FlatPayment.*
                                                                , isnull(PaymentLot.plot_date, FlatPayment.flp_date) as gl_date
                                                                , ChartOfAccount.coa_name, Flat.flat_code, Bank.lst_name as bank_name
                                                                from FlatPayment
                                                                left join PaymentLot on PaymentLot._auto_id = FlatPayment.flp_pay_auto_id
                                                                left join ChartOfAccount on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id
                                                                left join Flat on Flat._auto_id = FlatPayment.flp_flat_auto_id
                                                                left join Listings Bank on Bank._auto_id = FlatPayment.flp_bank_auto_id
                                                                where FlatPayment.flp_pay_auto_id > -1
                                                                order by coa_name, gl_date, FlatPayment._auto_id");
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            // Field names must match the column names and aliases of the query; gl_date, coa_name
            // and bank_name exist only as aliases.
            _Grid.AddColumn("會計科目", "coa_name", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("日期", "gl_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
            _Grid.AddColumn("編號", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("銀行/現金", "bank_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("金額", "flp_amount", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("利息", "flp_interest", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("總數", "flp_total", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("備註", "flp_remark", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                // sender must be a memdb button, because any other sender throws at this cast.
                _ListForm.Text = ((button)sender).Caption;
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);

                _ListForm.ShowDialog();
            }
        }
    }
}
