/*
 * Builds a stack of FloorPlanContractExtraItem rows, keyed by string, and loads or saves their
 * values as FlatExtraInfo records of one flat. Init adds a fixed set of price, card, amount and
 * note rows, while InitGridItem adds a numbered run of item rows with an optional account picker.
 * Both read unit and remark choices from settings text split into lines, and both dock the rows to
 * the top of the control. LoadData and SaveData link rows to records by matching the dictionary
 * key with fex_key. Init or InitGridItem must run first, because loading, saving, clearing and
 * SetReadOnly only reach rows already in the dictionary.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using EvlaViaCore.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class FloorPlanContractExtra : UserControl
    {
        #region 初始宣告

        /// <summary>
        /// The key here is also stored as each row's Key and written as fex_key, so it is what
        /// links a screen row to its database record. Assigning through the indexer replaces an
        /// earlier entry with the same key instead of throwing.
        /// </summary>
        private Dictionary<string, FloorPlanContractExtraItem> _ItemList = new Dictionary<string, FloorPlanContractExtraItem>();

        #endregion

        #region 系統

        /// <summary>
        /// constructor
        /// </summary>
        public FloorPlanContractExtra()
        {
            // The designer part only sets font, scaling, padding and size, so the control has no
            // rows until Init or InitGridItem runs.
            this.InitializeComponent();
        }

        #endregion

        #region 顯示初始化

        /// <summary>
        /// Adds nine fixed rows, all in group 0, and gives every row except the two card-number
        /// rows the unit and remark choices from settings.
        /// </summary>
        public void Init()
        {
            // One caption width is shared by every row so the captions line up in a column.
            int pCaptionWidth = 100;

            //租金
            this._ItemList["proprice"] = AddNewItem("proprice", "推廣價 $", FloorPlanContractExtraItem.ItemType.Price, pCaptionWidth, "月", 0);
            // The unit "張" given here is the one kept for this row, because LoadData disables its
            // unit editors and ignores any stored unit.
            this._ItemList["cardprice"] = AddNewItem("cardprice", "智能咭 $", FloorPlanContractExtraItem.ItemType.Price, pCaptionWidth, "張", 0);
            // card1 and card2 are free-text rows; the loop below hides their remark combo and
            // gives them no unit or remark lists.
            this._ItemList["card1"] = AddNewItem("card1", "咭號", FloorPlanContractExtraItem.ItemType.Remark, pCaptionWidth, "",0);
            this._ItemList["card2"] = AddNewItem("card2", " ", FloorPlanContractExtraItem.ItemType.Remark, pCaptionWidth, "",0);

            //其他
            this._ItemList["others1"] = AddNewItem("others1", "其他 1", FloorPlanContractExtraItem.ItemType.Amount, pCaptionWidth, "",0);
            this._ItemList["others2"] = AddNewItem("others2", "其他 2", FloorPlanContractExtraItem.ItemType.Amount, pCaptionWidth, "",0);
            this._ItemList["others3"] = AddNewItem("others3", "其他 3", FloorPlanContractExtraItem.ItemType.Amount, pCaptionWidth, "",0);
            this._ItemList["note1"] = AddNewItem("note1", "附註", FloorPlanContractExtraItem.ItemType.Remark, pCaptionWidth, "",0);
            this._ItemList["note2"] = AddNewItem("note2", " ", FloorPlanContractExtraItem.ItemType.Remark, pCaptionWidth, "",0);

            //設定單位
            var txt = Common.GetSetting("extra_unit", "");
            // Splitting on the two separate characters CR and LF with RemoveEmptyEntries turns
            // "月\r\n年" into {"月","年"}; an empty setting gives an empty array, and the checks below
            // then skip that list.
            char[] sep = "\r\n".ToCharArray();
            string[] unit_list = txt.Split(sep, StringSplitOptions.RemoveEmptyEntries);

            //外來說明
            var txt1 = Common.GetSetting("contract_extra_item_list", "");
            char[] sep1 = "\r\n".ToCharArray();
            string[] remark_list = txt1.Split(sep1, StringSplitOptions.RemoveEmptyEntries);

            //成員
            this.SuspendLayout();
            // Each row is docked Top and brought to the front, so WinForms docks it after the rows
            // already added and it sits below them; the rows therefore read top to bottom in the
            // order this loop visits them.
            foreach (var data in this._ItemList.Values)
            {
                // Both card keys are compared case-sensitively, so only these exact keys skip the
                // unit and remark setup.
                if (data.Key =="card1" || data.Key == "card2")
                {
                    data.HideRemarkCombo();
                }
                else
                {
                    //單位
                    if (unit_list.Length != 0)
                        data.SetItemUnit(unit_list);

                    //說明
                    if (remark_list.Length > 0)
                        data.SetRemarkList(remark_list);
                }

                this.Controls.Add(data);
                data.Dock = DockStyle.Top;
                data.BringToFront();
            }
            // Layout was suspended while the rows were added, so it runs once here instead of once
            // per row.
            this.ResumeLayout();
        }
       
        /// <summary>
        /// 顯示 Grid 格式
        /// </summary>
        public void InitGridItem(string pKey,int pCount,bool pIsExp,int pGroup)
        {
            //設定單位
            var txt = Common.GetSetting("extra_unit", "");
            // Same line split as in Init; the unit and remark lists are read again from settings
            // on every call.
            char[] sep = "\r\n".ToCharArray();
            string[] unit_list = txt.Split(sep, StringSplitOptions.RemoveEmptyEntries);

            //外來說明
            var txt1 = Common.GetSetting("contract_extra_item_list", "");
            char[] sep1 = "\r\n".ToCharArray();
            string[] remark_list = txt1.Split(sep1, StringSplitOptions.RemoveEmptyEntries);

            //定義
            var dt = Common.DBController.Fill("select * from [Account] order by acc_code, acc_name");
            // A blank first row with _auto_id -1 gives the account picker an empty choice, and -1
            // is also the fallback LoadData uses when a record has no account id.
            var r0 = dt.NewRow();
            r0["_auto_id"] = -1;
            r0["acc_name"] = "";
            dt.Rows.InsertAt(r0, 0);

            // Same caption width as Init, so rows built by either method line up.
            int pCaptionWidth = 100;

            // Row keys are pKey followed by the index, so pKey "exp" with pCount 3 gives exp0,
            // exp1 and exp2; a pCount of 0 adds no rows.
            for (int i = 0; i < pCount; i++)
            {
                // 新增 Item
                string pName = string.Format("{0}{1}", pKey, i);

                // Item rows start with an empty caption, and pGroup is the value SaveData writes
                // to fex_group.
                this._ItemList[pName] = AddNewItem(pName, "", FloorPlanContractExtraItem.ItemType.Item, pCaptionWidth, "",pGroup);
                this._ItemList[pName].IsExp = pIsExp;

                //單位
                if (unit_list.Length != 0)
                    this._ItemList[pName].SetItemUnit(unit_list);

                //外來說明
                if (remark_list.Length > 0)
                    this._ItemList[pName].SetRemarkList(remark_list);

                // 設定 batch item
                if (pIsExp)
                {
                    // Each row gets a new DataView over the same account table, showing acc_name
                    // and taking _auto_id as its value, which LoadData and SaveData pass through
                    // ItemCaptionAutoID.
                    this._ItemList[pName].SetItemCaptionData(new DataView(dt), "acc_name", "_auto_id");
                }
                else
                {
                    // When pIsExp is false the caption is typed text, not picked from the account
                    // list.
                    this._ItemList[pName].SetItemCaptionTextOnly();
                }
            }

            // 成員
            this.SuspendLayout();
            // This loop covers every row in the dictionary, including rows added by earlier Init
            // or InitGridItem calls, not only the rows just created.
            foreach (var data in this._ItemList.Values)
            {
                this.Controls.Add(data);
                data.Dock = DockStyle.Top;
                data.BringToFront();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 是否只讀
        /// </summary>
        public void SetReadOnly(bool pReadOnly)
        {
            // Only rows already in the dictionary are changed; rows added afterwards keep their
            // own read-only state.
            foreach (FloorPlanContractExtraItem data in this._ItemList.Values)
            {
                data.SetReadOnly(pReadOnly);
            }
        }

        #endregion

        #region 讀寫紀錄

        /// <summary>
        /// 讀取資料並顯示
        /// </summary>
        public void LoadData(long pFlatAutoID)
        {
            // Clearing first means rows with no stored record show cleared values instead of
            // values left from a flat loaded earlier.
            this.ClearData();

            // Records come back in fex_index order, the position each row had when SaveData wrote
            // it.
            var dt = Common.DBController.Fill($"select * from FlatExtraInfo where fex_flat_auto_id = {pFlatAutoID} order by fex_index");
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow data in dt.Rows)
                {
                    var pKey = data["fex_key"].ToString();
                    // A record whose fex_key has no matching row is skipped, because GetItem
                    // returns null for unknown keys.
                    var pItem = this.GetItem(pKey);
                    if (pItem != null)
                    {
                        // Convert.ToDecimal throws on DBNull, so these numeric columns must hold
                        // values for every record that matches a row.
                        pItem.Price = Convert.ToDecimal(data["fex_price"]);
                        pItem.Qty = Convert.ToDecimal(data["fex_qty"]);
                        pItem.Total = Convert.ToDecimal(data["fex_total"]);
                        pItem.Amount = Convert.ToDecimal(data["fex_amount"]);
                        pItem.AmountName = data["fex_amountname"].ToString();
                        pItem.Remark = data["fex_text1"].ToString();

                        //偵測是否為 cardprice 避免單位為空白
                        if (String.Compare(pKey, "cardprice", true) != 0)
                        {
                            //單位 Unit
                            if (!String.IsNullOrEmpty(data["fex_unit"].ToString()))
                            {
                                // A blank stored unit is ignored, leaving Unit and AmountUnit as
                                // ClearData left them.
                                pItem.Unit = data["fex_unit"].ToString();
                                pItem.AmountUnit = data["fex_unit"].ToString();
                            }                           
                        }
                        else
                        {
                            // The key test ignores case, so "CardPrice" also takes this path and
                            // keeps the unit set by AddNewItem.
                            pItem.UnitEnabled = false;
                            pItem.AmountUnitEnabled = false;
                        }

                        //項目
                        pItem.Type = (FloorPlanContractExtraItem.ItemType)(data["fex_type"]);
                        // Item rows copy the general fields into their Item* fields, which are the
                        // fields SaveData reads back for this type.
                        if (pItem.Type == FloorPlanContractExtraItem.ItemType.Item)
                        {
                            // The -1 fallback matches the id of the blank account row that
                            // InitGridItem adds.
                            pItem.ItemCaptionAutoID = Convert.ToInt64(memdb.main.GetValue(data, "fex_acc_auto_id", -1));      //沒有資料結果 = DBNull()
                            pItem.ItemCaption = pItem.AmountName;
                            pItem.ItemPrice = pItem.Price;
                            pItem.ItemQty = pItem.Qty;
                            pItem.ItemAmount = pItem.Amount;
                            // When fex_unit is missing the item unit falls back to "月".
                            pItem.ItemUnit = (memdb.main.GetValue(data, "fex_unit", "月")).ToString();
                            pItem.ItemText2 = data["fex_text2"].ToString();
                            // A null date stays null, and SaveData writes a null date back as
                            // DBNull, so a missing date survives a load and save.
                            if (data.IsNull("fex_startdate")) pItem.ItemStartDate = null; else pItem.ItemStartDate = Convert.ToDateTime(data["fex_startdate"]);
                            if (data.IsNull("fex_enddate")) pItem.ItemEndDate = null; else pItem.ItemEndDate = Convert.ToDateTime(data["fex_enddate"]);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 儲存紀錄
        /// </summary>
        public bool SaveData(long pFlatAutoID)
        {
            // Init
            var pResult = false;
            // All records of the flat are read once, and sorting the view by fex_key lets Find
            // look up each row by key in the loop.
            var dt = Common.DBController.Fill($"select * from FlatExtraInfo where fex_flat_auto_id = {pFlatAutoID}");
            var dv = new DataView(dt);
            dv.Sort = "fex_key";

            String pSQL = "";
            // pIndex goes up once for every row, so fex_index records the row's position in this
            // loop.
            int pIndex = 0;

            foreach (var pData in this._ItemList.Values)
            {
                // check
                int rowIndex = dv.Find(pData.Key);
                // A record with this key already exists, so it is updated by its _auto_id;
                // fex_flat_auto_id and fex_key stay unchanged, and the update text uses only @3 to
                // @18.
                if (rowIndex >= 0)
                {
                    pSQL = "update [FlatExtraInfo] set\r\n" +
                                   "                                       [fex_type] = @3\r\n" +
                                   "                                       ,[fex_index] = @4\r\n" +
                                   "                                       ,[fex_price] = @5\r\n" +
                                   "                                       ,[fex_qty] = @6\r\n" +
                                   "                                       ,[fex_total] = @7\r\n" +
                                   "                                       ,[fex_amount] = @8\r\n" +
                                   "                                       ,[fex_amountname] = @9\r\n" +
                                   "                                       ,[fex_text1] = @10\r\n" +
                                   "                                       ,[fex_text2] = @11\r\n" +
                                   "                                       ,[fex_text3] = @12\r\n" +
                                   "                                        ,[fex_startdate] = @13\r\n" +
                                   "                                        ,[fex_enddate] = @14\r\n" +
                                   "                                        ,[fex_isexp] = @15\r\n" +
                                   "                                        ,[fex_acc_auto_id] = @16\r\n" +
                                   "                                        ,[fex_group] = @17\r\n" +
                                   "                                        ,[fex_unit] = @18\r\n" +
                                   "                                where _auto_id = " + dv[rowIndex]["_auto_id"].ToString();
                }
                else
                {
                    // With no record for this key, a new one is inserted using all eighteen
                    // parameters, which carries the flat id and key.
                    pSQL = "INSERT INTO [FlatExtraInfo]\r\n" +
                                   "                                       ([fex_flat_auto_id]\r\n" +
                                   "                                       ,[fex_key]\r\n" +
                                   "                                       ,[fex_type]\r\n" +
                                   "                                       ,[fex_index]\r\n" +
                                   "                                       ,[fex_price]\r\n" +
                                   "                                       ,[fex_qty]\r\n" +
                                   "                                       ,[fex_total]\r\n" +
                                   "                                       ,[fex_amount]\r\n" +
                                   "                                       ,[fex_amountname]\r\n" +
                                   "                                       ,[fex_text1]\r\n" +
                                   "                                       ,[fex_text2]\r\n" +
                                   "                                       ,[fex_text3]\r\n" +
                                   "                                        ,[fex_startdate]\r\n" +
                                   "                                        ,[fex_enddate]\r\n" +
                                   "                                        ,[fex_isexp]\r\n" +
                                   "                                        ,[fex_acc_auto_id]\r\n" +
                                   "                                        ,[fex_group]\r\n" +
                                   "                                        ,[fex_unit])\r\n" +
                                   "                                 VALUES\r\n" +
                                   "                                       (@1\r\n" +
                                   "                                       ,@2\r\n" +
                                   "                                       ,@3\r\n" +
                                   "                                       ,@4\r\n" +
                                   "                                       ,@5\r\n" +
                                   "                                       ,@6\r\n" +
                                   "                                       ,@7\r\n" +
                                   "                                       ,@8\r\n" +
                                   "                                       ,@9\r\n" +
                                   "                                       ,@10\r\n" +
                                   "                                       ,@11\r\n" +
                                   "                                       ,@12\r\n" +
                                   "                                        ,@13\r\n" +
                                   "                                        ,@14\r\n" +
                                   "                                        ,@15\r\n" +
                                   "                                        ,@16\r\n" +
                                   "                                        ,@17\r\n" +
                                   "                                        ,@18)";
                }

                // check type
                var pAmountname = pData.AmountName;
                // These general values are saved for Price, Amount and Remark rows; the unit
                // starts as ItemUnit and is replaced below for Amount and Price rows.
                var pPrice = pData.Price;
                var pQty = pData.Qty;
                var pAmount = pData.Amount;
                var pUnit = pData.ItemUnit;

                // Each type saves a different set of fields: an Item row saves its caption, price,
                // qty and amount from the Item* fields, an Amount row saves AmountUnit as its
                // unit, a Price row saves Unit, and a Remark row keeps ItemUnit.
                if (pData.Type == FloorPlanContractExtraItem.ItemType.Item)
                {
                    pAmountname = pData.ItemCaption;
                    pPrice = pData.ItemPrice;
                    pQty = pData.ItemQty;
                    pAmount = pData.ItemAmount;
                }
                else if (pData.Type == FloorPlanContractExtraItem.ItemType.Amount)
                {
                    pUnit = pData.AmountUnit;
                }
                else if (pData.Type == FloorPlanContractExtraItem.ItemType.Price)
                {
                    pUnit = pData.Unit;
                }

                // save
                var ci = new CommandInfo(pSQL, EvlaViaCore.Database.CommandType.Text, true);
                ci.AddParameter("@1", DbType.Int64, pFlatAutoID);
                ci.AddParameter("@2", DbType.String, pData.Key);
                ci.AddParameter("@3", DbType.Int32, (int)pData.Type);
                ci.AddParameter("@4", DbType.Int32, pIndex++);
                ci.AddParameter("@5", DbType.Decimal, pPrice);
                ci.AddParameter("@6", DbType.Int32, pQty);
                ci.AddParameter("@7", DbType.Decimal, pData.Total);
                ci.AddParameter("@8", DbType.Decimal, pAmount);
                ci.AddParameter("@9", DbType.String, pAmountname);
                ci.AddParameter("@10", DbType.String, pData.Remark);
                ci.AddParameter("@11", DbType.String, pData.ItemText2);
                // fex_text3 is always saved as an empty string.
                ci.AddParameter("@12", DbType.String, "");
                // A missing start or end date is sent as DBNull so the column is stored as null.
                if (!pData.ItemStartDate.HasValue)
                    ci.AddParameter("@13", DbType.DateTime, DBNull.Value);
                else
                    ci.AddParameter("@13", DbType.DateTime, pData.ItemStartDate.Value);
                if (!pData.ItemEndDate.HasValue)
                    ci.AddParameter("@14", DbType.DateTime, DBNull.Value);
                else
                    ci.AddParameter("@14", DbType.DateTime, pData.ItemEndDate.Value);
                // IsExp is stored as 1 or 0.
                ci.AddParameter("@15", DbType.Int32, pData.IsExp ? 1 : 0);
                ci.AddParameter("@16", DbType.Int64, pData.ItemCaptionAutoID);
                ci.AddParameter("@17", DbType.Int32, pData.Group);
                ci.AddParameter("@18", DbType.String, pUnit);
                // pResult is overwritten by each Execute, so the return value reflects only the
                // last row written; with no rows, nothing runs and false is returned.
                pResult = Common.DBController.Execute(ci);
            }

            return pResult;
        }

        /// <summary>
        /// 清空各股數值
        /// </summary>
        public void ClearData()
        {
            // Each row clears its own values; the rows stay in the dictionary and on the control.
            foreach (FloorPlanContractExtraItem pData in this._ItemList.Values)
            {
                pData.ClearData();
            }
        }

        /// <summary>
        /// 取出 List
        /// </summary>
        public List<FloorPlanContractExtraItem> GetAllList()
        {
            // Returns a new list, so adding to or removing from it does not change the control's
            // rows.
            return this._ItemList.Values.ToList();
        }

        /// <summary>
        /// 取出物件
        /// </summary>
        public FloorPlanContractExtraItem GetItem(string pKey)
        {
            // Returning null for an unknown key lets LoadData skip records that match no row.
            if (this._ItemList.ContainsKey(pKey))
            {
                return this._ItemList[pKey];
            }

            return null;
        }

        /// <summary>
        /// 新增項目
        /// </summary>
        public FloorPlanContractExtraItem AddNewItem(string pKey, string pCaption, FloorPlanContractExtraItem.ItemType pType,
                                int pCaptionWidth, string pUnit, int pGroup)
        {
            // The new row is not added to the dictionary or the control; Init and InitGridItem do
            // both. Qty starts at 1, the height is fixed at 38, and the same unit goes into Unit
            // and AmountUnit.
            var pData = new FloorPlanContractExtraItem()
            {
                Key = pKey,
                Caption = pCaption,
                CaptionWidth = pCaptionWidth,
                Type = pType,
                Height = 38,
                Qty = 1,
                Unit = pUnit,
                AmountUnit = pUnit,
                Group = pGroup,
            };

            return pData;
        }

        #endregion
    }
}
