/*
 * Builds a month-by-month unit-count table for each floor plan and shows it in a spreadsheet, with
 * an optional pivot-grid setup. LoadData reads FloorPlan, the Flat rows overlapping the chosen
 * months and FloorPlanCountLog. For each floor plan it adds five rows (總倉數, 自用, 租出, 未租出, 出租率) with
 * one decimal column per month, then writes them to the sheet with named styles and a rate
 * formula. OnShowForm pairs the report with FlatCountGridSearch so every search reloads the chosen
 * months. The constructor selects the spreadsheet view, and Excel export always runs in data-aware
 * mode with cell values exported.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;

using System.Collections.Generic;

namespace rental.Report
{
    /// <summary>
    /// 每月戶數異動表
    /// </summary>
    public class FlatCountGridReport : GridReport
    {
        private IContainer components = null;

        public FlatCountGridReport()
        {
            InitializeComponent();
            // InitSpreadSheet runs in the constructor, so the spreadsheet view is selected before
            // any LoadData call writes to it.
            InitSpreadSheet();
        }

        /// <summary>
        /// 呼叫spreadsheet。
        /// </summary>
        public void InitSpreadSheet()
        {
            UseSpreadSheet();

            OnSaveToExcel += (sender, e) =>
            {
                // Exports cell values instead of their displayed text, so numbers reach Excel as
                // numbers.
                e.Options.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value;
            };
        }

        /// <summary>
        /// 呼叫 PivotGrid。
        /// </summary>
        public void InitGrid()
        {
            UsePivotGrid();  //呼叫 PivotGrid

            var aControl = GetPivodGrid();

            #region PivotGrid 欄位/屬性 設定

            //加入欄位
            aControl.Fields.Add("flr_caption", DevExpress.XtraPivotGrid.PivotArea.RowArea);
            // The four row fields nest in this order, so each item_type row sits under its floor
            // plan's caption, key and address.
            aControl.Fields.Add("flr_key", DevExpress.XtraPivotGrid.PivotArea.RowArea);
            aControl.Fields.Add("flr_address", DevExpress.XtraPivotGrid.PivotArea.RowArea);
            aControl.Fields.Add("item_type", DevExpress.XtraPivotGrid.PivotArea.RowArea);

            // Each distinct item_date becomes a column, and item_count values fill the cells.
            aControl.Fields.Add("item_date", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
            aControl.Fields.Add("item_count", DevExpress.XtraPivotGrid.PivotArea.DataArea);

            //設定欄位屬性
            aControl.Fields["flr_caption"].Caption = "名稱";
            aControl.Fields["flr_key"].Caption = "編號";
            aControl.Fields["flr_address"].Caption = "地址";
            aControl.Fields["item_type"].Caption = "數據";

            aControl.Fields["item_count"].CellFormat.FormatType = FormatType.Numeric;
            // n2 shows the counts with two decimals.
            aControl.Fields["item_count"].CellFormat.FormatString = "n2";

            //item_type 欄位 設定自訂排序
            aControl.Fields["item_type"].SortMode = PivotSortMode.Custom;
            // Orders item_type by the item_type_index value of the underlying rows instead of by
            // its text.
            aControl.CustomFieldSort += (sender, e) =>
            {
                if (e.Field.FieldName == "item_type")
                {
                    object valueX = e.GetListSourceColumnValue(e.ListSourceRowIndex1, "item_type_index");
                    object valueY = e.GetListSourceColumnValue(e.ListSourceRowIndex2, "item_type_index");

                    e.Result = System.Collections.Comparer.Default.Compare(valueX, valueY);
                    e.Handled = true;
                }
            };

            //DataArea 欄位 設定自訂顯示文字
            aControl.CustomCellDisplayText += (sender, e) =>
            {
                if (e.DataField != null)
                {
                    if (e.DataField.FieldName == "item_count")
                    {
                        object vIndex = e.GetCellValue(aControl.Fields["item_type_index"]);
                    }
                }
            };

            #endregion

            #region PivotGrid 匯出到Excel設定

            // This handler runs in addition to the one from InitSpreadSheet and also turns on
            // RawDataMode for pivot exports.
            OnSaveToExcel += (sender, e) =>
            {
                e.Options.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value;
                e.Options.RawDataMode = true;
            };

            #endregion

            aControl.OptionsView.ShowRowGrandTotals = false;

            aControl.BestFit();
        }

        /// <summary>
        /// 搜尋，執行 SQL 查詢 並於 SpreadSheet 顯示結果。
        /// </summary>
        public void LoadData(string pCaption, DateTime pStartDate, DateTime pEndDate)
        {
            // The wait cursor is set only when the control sits on a form; the last line of the
            // method restores it.
            if (this.FindForm() != null) this.FindForm().Cursor = Cursors.WaitCursor;

            // Line breaks in the caption first become spaces, then each {r} marker becomes a line
            // break.
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            //無查詢條件
            List<string> vwhere = new List<string>();

            //組合 where 查詢條件
            string vWhereStr = "";
            if (vwhere.Count > 0)
            {
                vWhereStr = " where " + string.Join(" and ", vwhere.ToArray());
            }

            //SQL 查詢語法
            string vSQL = string.Format(@"select FloorPlan.*
                                            from FloorPlan
                                            " + vWhereStr + @"
                                            order by flr_caption, flr_key, flr_address");

            //fill dataset
            DataTable vTable = Common.DBController.Fill(vSQL);

            // Result layout: three identity columns, item_type, then one decimal column per month.
            DataTable vResultTable = new DataTable();
            vResultTable.Columns.Add("flr_caption", typeof(string));
            vResultTable.Columns.Add("flr_key", typeof(string));
            vResultTable.Columns.Add("flr_address", typeof(string));
            vResultTable.Columns.Add("item_type", typeof(string));
            // Both bounds are cut to the first of their month, so a start on the 15th and an end
            // on the 2nd two months later still give three month columns.
            DateTime vStartDate = new DateTime(pStartDate.Year, pStartDate.Month, 1);
            DateTime vEndDate = new DateTime(pEndDate.Year, pEndDate.Month, 1);
            for (DateTime vDate = vStartDate; vDate <= vEndDate; vDate = vDate.AddMonths(1))
            {
                // Columns are named date_yyyy_MM, and the fill loop rebuilds the same name to
                // address its cells, so the two formats must match.
                var vColumnName = string.Format("date_{0}", vDate.ToString("yyyy_MM"));
                vResultTable.Columns.Add(vColumnName, typeof(decimal));
                vResultTable.Columns[vColumnName].Caption = vDate.ToString("yyyy/MM");
            }

            vResultTable.Columns["flr_caption"].Caption = "名稱";
            vResultTable.Columns["flr_key"].Caption = "編號";
            vResultTable.Columns["flr_address"].Caption = "地址";
            vResultTable.Columns["item_type"].Caption = "數據";

            // Keeps flats whose period overlaps the range by dropping those that start on or after
            // the first day after the last month and those that end before the first month. The
            // yyyy-MM text columns let the later RowFilter compare months as strings, which order
            // correctly because the year comes first.
            var query = string.Format(@"select _auto_id, flat_flr_auto_id, flat_startdate, flat_enddate
                                            , FORMAT(flat_startdate,'yyyy-MM') as startdate
                                            , FORMAT(flat_enddate,'yyyy-MM') as enddate
                                            from Flat
                                            where not (flat_startdate >= '{1}' or flat_enddate < '{0}') ", vStartDate.ToString("yyyy/MM/dd"), vEndDate.AddMonths(1).ToString("yyyy/MM/dd"));
            DataTable flatTable = Common.DBController.Fill(query);
            DataView flatview = new DataView(flatTable);

            DataTable logTable = Common.DBController.Fill("select * from FloorPlanCountLog order by flog_datetime");
            DataView logview = new DataView(logTable);
            // Newest first, so after each filter, row 0 is the latest log entry before the cutoff.
            logview.Sort = "flog_datetime desc";

            //跑所有主檔
            foreach (DataRow drTable in vTable.Rows)
            {
                // This key is matched against flat_flr_auto_id in Flat and flog_flr_auto_id in the
                // log.
                long iFlrAutoId = Convert.ToInt64(drTable["_auto_id"]);

                // Five rows per floor plan, appended in this fixed order; the spreadsheet formula
                // for 出租率 relies on 租出 being two rows above it and 總倉數 four rows above it.
                DataRow trow = newGridRow(vResultTable, drTable, "0", "總倉數", 0);
                DataRow norow = newGridRow(vResultTable, drTable, "1", "自用", 0);
                DataRow orow = newGridRow(vResultTable, drTable, "2", "租出", 0);
                DataRow nrow = newGridRow(vResultTable, drTable, "3", "未租出", 0);
                DataRow porow = newGridRow(vResultTable, drTable, "4", "出租率", 0);

                //跑所有月份
                for (DateTime vDate = vStartDate; vDate <= vEndDate; vDate = vDate.AddMonths(1))
                {
                    var vColumnName = string.Format("date_{0}", vDate.ToString("yyyy_MM"));

                    // These come from the FloorPlan row, defaulting to 0, and are kept only when
                    // no log entry exists before the month's end.
                    decimal total = Convert.ToDecimal(memdb.main.GetValue(drTable
                        , "flr_total_count", 0));
                    decimal norent = Convert.ToDecimal(memdb.main.GetValue(drTable
                        , "flr_total_norent", 0));
                    decimal rent;
                    rent = 0;
                    // Counts flats whose start month is at or before this month and whose end
                    // month is at or after it, meaning flats active at some time during the month.
                    flatview.RowFilter = string.Format(@"flat_flr_auto_id = {0} and '{1}' >= startdate and '{1}' <= enddate"
                        , iFlrAutoId, vDate.ToString("yyyy-MM"));
                    rent = flatview.Count;

                    // The cutoff is the first day of the next month, so log entries from anywhere
                    // within this month qualify.
                    logview.RowFilter = string.Format(@"flog_flr_auto_id = {0} and flog_datetime < '{1}'"
                        , iFlrAutoId, vDate.AddMonths(1).ToString("yyyy-MM-dd"));
                    if (logview.Count > 0)
                    {                        
                        // Because of the descending sort, logview[0] is the newest entry before
                        // the cutoff.
                        total = Convert.ToDecimal(logview[0]["flog_total_count"]);
                        norent = Convert.ToDecimal(logview[0]["flog_total_norent"]);
                    }

                    // Example: total 40, own use 4 and rented 30 give unrented 6 and rate 75.00. A
                    // total of 0 gives a rate of 0 instead of dividing by zero.
                    decimal nore = total - norent - rent;
                    decimal pore = total > 0 ? Math.Round(rent / total * 100,2) : 0;

                    trow[vColumnName] = total;
                    norow[vColumnName] = norent;
                    orow[vColumnName] = rent;
                    nrow[vColumnName] = nore;
                    porow[vColumnName] = pore;
                }
            }

            // vRowID serves as the column index in both loops below, and vReportFontSize overrides
            // the font size of every written cell.
            int vRowID = 0;
            int vReportFontSize = 16;
            SpreadsheetControl SheetControl1 = GetSpreadSheet();
            SheetControl1.BeginUpdate();

            //清除原來資料
            SheetControl1.ActiveWorksheet.Clear(SheetControl1.ActiveWorksheet.GetUsedRange());

            SheetControl1.Document.Styles[BuiltInStyleId.Normal].Font.Name = "Arial";
            SheetControl1.Document.Styles[BuiltInStyleId.Normal].Font.Size = 14;
            SheetControl1.Document.Styles[BuiltInStyleId.Normal].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            SheetControl1.Document.Styles[BuiltInStyleId.Normal].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            SheetControl1.ActiveWorksheet.DefaultRowHeight = 90;

            // Sheet row 0 holds the column captions, so the month headers read yyyy/MM.
            foreach (DataColumn drCol in vResultTable.Columns)
            {
                SheetControl1.ActiveWorksheet[0, vRowID].Value = drCol.Caption;
                SheetControl1.ActiveWorksheet[0, vRowID].Style = SheetControl1.Document.Styles["columncaption"];
                if (drCol.DataType == typeof(decimal))
                {
                    SheetControl1.ActiveWorksheet[0, vRowID].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                }

                SheetControl1.ActiveWorksheet[0, vRowID].Font.Size = vReportFontSize;
                vRowID++;
            }

            // Data starts at sheet row 1, with one sheet row per result row in table order.
            int i = 1;
            foreach (DataRow drRow in vResultTable.Rows)
            {
                vRowID = 0;
                var vItem = drRow["item_type"].ToString();
                foreach (DataColumn drCol in vResultTable.Columns)
                {
                    // The value is written first; for 出租率 cells the formula set below replaces it.
                    SheetControl1.ActiveWorksheet[i, vRowID].SetValue(drRow[drCol]);

                    if (drCol.DataType == typeof(decimal))
                    {
                        if (vItem == "出租率")
                        {
                            SheetControl1.ActiveWorksheet[i, vRowID].Style = SheetControl1.Document.Styles["balance"];
                            SheetControl1.ActiveWorksheet[i, vRowID].FillColor = System.Drawing.Color.Yellow;
                            // A1 row numbers start at 1 while i starts at 0. A1 row i-1 is
                            // therefore sheet index i-2 (租出), and row i-3 is index i-4 (總倉數). For
                            // the first floor plan, 出租率 is at i = 5, and its first month column E
                            // gets =IFERROR(E4/E2 *100,0); IFERROR shows 0 when the total is 0.
                            var vAlfa = IndexToColumn(vRowID);
                            var vNumber = i;
                            SheetControl1.ActiveWorksheet[i, vRowID].Formula = string.Format(@"=IFERROR({0}{1}/{0}{2} *100,0)", vAlfa, vNumber - 1, vNumber - 3);
                        }
                        else
                        {
                            SheetControl1.ActiveWorksheet[i, vRowID].Style = SheetControl1.Document.Styles["integer"];
                        }
                    }
                    else
                    {
                        SheetControl1.ActiveWorksheet[i, vRowID].Style = SheetControl1.Document.Styles["defaultrow"];

                        if (vItem == "出租率" && drCol.ColumnName == "item_type")
                        {
                            SheetControl1.ActiveWorksheet[i, vRowID].FillColor = System.Drawing.Color.Yellow;
                        }

                        if (drCol.ColumnName == "item_type")
                        {
                            SheetControl1.ActiveWorksheet[i, vRowID].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                        }
                    }

                    SheetControl1.ActiveWorksheet[i, vRowID].Font.Size = vReportFontSize;
                    vRowID++;
                }

                i++;
            }

            // FreezeRows(0) keeps the caption row visible while scrolling.
            SheetControl1.ActiveWorksheet.FreezeRows(0);

            //欄位寬度為自動寬度
            SheetControl1.ActiveWorksheet.Columns.AutoFit(0, SheetControl1.ActiveWorksheet.Columns.LastUsedIndex);
            // Pairs with BeginUpdate above, so the sheet redraws once after all writes.
            SheetControl1.EndUpdate();

            if (this.FindForm() != null) this.FindForm().Cursor = Cursors.Default;
        }

        public static void OnShowForm(string pCaption)
        {
            var vGrid = new FlatCountGridReport();
            var vSearch = new FlatCountGridSearch();
            var vMonth = Common.GetSystemStartDate().Date;

            // Loads once with the search bar's default months before the form is shown. Each later
            // search reloads with the chosen months and refocuses the grid.
            vGrid.LoadData(pCaption, vSearch.DateStart, vSearch.DateEnd);

            vSearch.OnSearch += (sender, e) =>
            {
                vGrid.LoadData(pCaption, vSearch.DateStart, vSearch.DateEnd);
                vGrid.FocusGrid();
            };

            GridReport.OnShowForm(pCaption, vGrid, vSearch);
        }

        /// <summary>
        /// 列印。
        /// </summary>
        /// <param name="pPreview">True = 預覽；False = 直接列印。</param>
        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// 匯出 Excel。
        /// </summary>
        /// <param name="pSheetName">Excel sheet 名稱。</param>
        /// <param name="pType">匯出類型。</param>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            // Always exports in data-aware mode whatever pType is passed; pSheetName is passed
            // through.
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        /// <summary>
        /// Turns a 0-based column index into letters in bijective base 26: 0 gives A and 25 gives
        /// Z. For 27, vIndex 28 becomes 27, and 27 % 26 = 1 gives B; then 27 / 26 = 1 becomes 0,
        /// which gives A, so the result is AB.
        /// </summary>
        private string IndexToColumn(Int32 pColumn)
        {
            string vName = "";
            int vIndex = pColumn + 1;
            while (vIndex > 0)
            {
                vIndex--;
                vName = Convert.ToChar(vIndex % 26 + 65).ToString() + vName;
                vIndex /= 26;
            }

            return vName;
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
        }

        /// <summary>
        /// 新增一筆結果資料列。
        /// </summary>
        internal static DataRow newGridRow(DataTable pTargetTable, DataRow pSourceRow, string pTypeIndex, string pType, decimal pCount)
        {
            // Copies the floor plan's caption, key and address plus the item label and appends the
            // row. The month cells stay DBNull until the caller fills them through the returned
            // row.
            DataRow vRow = pTargetTable.NewRow();
            vRow["flr_caption"] = pSourceRow["flr_caption"];
            vRow["flr_key"] = pSourceRow["flr_key"];
            vRow["flr_address"] = pSourceRow["flr_address"];
            vRow["item_type"] = pType;
            pTargetTable.Rows.Add(vRow);
            return vRow;
        }
    }
}
