/*
 * Shows a tree of permission keys as a user control and converts between checked nodes and stored
 * key lists. InitSecurity rebuilds the tree and registers each node in _NodeList under its key,
 * which is also the node's Name and Tag. LoadList then checks the nodes whose keys are stored for
 * a user in the UserSecurity table, and GetCheckedList returns the checked keys. Clicking a label
 * toggles that node and all its descendants, and AfterCheck swaps the node image to match.
 * InitSecurity must run before LoadList, because keys missing from _NodeList are ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace rental.Master
{
    public class UserSecurity : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TreeView aMainTreeView;
        private System.Windows.Forms.ImageList aCheckState;
        private System.ComponentModel.IContainer components = null;

        public UserSecurity() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Marks a bulk change so BeforeCheck does not start its own propagation while CheckAllNode
        /// is already walking the tree.
        /// </summary>
        bool _Loading = false;

        /// <summary>
        /// Flat map from permission key to node across all levels; AddNode overwrites on a repeated
        /// key, so the later node is the one LoadList and GetCheckedList see.
        /// </summary>
        Dictionary<string, System.Windows.Forms.TreeNode> _NodeList = new Dictionary<string, System.Windows.Forms.TreeNode>();

        /// <summary>
        /// Adds one subtree per AccountGroup row, in _auto_id order, with keys built from the
        /// lowercased enum name. For example, EventType.Flat with group id 2 gives flat-group-2,
        /// flat-group-2-pay, flat-group-2-pay-add and flat-group-2-exp-import. The tree therefore
        /// follows the current AccountGroup rows, and stored keys of groups no longer present match
        /// no node.
        /// </summary>
        void GenerateGroupKey(EventType pEventType, System.Windows.Forms.TreeNode pParent)
        {
            string _Key = pEventType.ToString().ToLower();
            DataTable dt = Common.DBController.Fill("select * from [AccountGroup] order by _auto_id");
            foreach (DataRow dr in dt.Rows)
            {
                var _AccountGroupID = Convert.ToInt64(dr["_auto_id"]);
                var _ParentKey = _Key + "-group-" + _AccountGroupID;
                var _ParentNode = AddNode(dr["grp_name"].ToString(), _ParentKey, pParent);
                AddNode("繳款", _ParentKey + "-pay-add-only", _ParentNode);

                var _PayNode = AddNode("繳款記錄", _ParentKey + "-pay", _ParentNode);

                AddNode("新增", _ParentKey + "-pay-add", _PayNode);
                AddNode("修改", _ParentKey + "-pay-edit", _PayNode);
                AddNode("刪除", _ParentKey + "-pay-delete", _PayNode);
                AddNode("列印", _ParentKey + "-pay-print", _PayNode);

                AddNode("加入應收費用", _ParentKey + "-exp-add-only", _ParentNode);

                var _ExpNode = AddNode("應收", _ParentKey + "-exp", _ParentNode);

                AddNode("新增", _ParentKey + "-exp-add", _ExpNode);
                AddNode("修改", _ParentKey + "-exp-edit", _ExpNode);
                AddNode("刪除", _ParentKey + "-exp-delete", _ExpNode);
                AddNode("列印", _ParentKey + "-exp-print", _ExpNode);
                AddNode("匯入", _ParentKey + "-exp-import", _ExpNode);

                AddNode("會計報表", _ParentKey + "-report", _ParentNode);
            }
        }

        /// <summary>
        /// Adds the four event actions under pParent, keyed by the lowercased enum name, for
        /// example flat-event-add.
        /// </summary>
        void GenerateEventKey(EventType pEventType, System.Windows.Forms.TreeNode pParent)
        {
            string _Key = pEventType.ToString().ToLower();
            AddNode("加入", _Key + "-event-add", pParent);
            AddNode("更改", _Key + "-event-edit", pParent);
            AddNode("刪除", _Key + "-event-delete", pParent);
            AddNode("完成/未完成", _Key + "-event-done", pParent);
        }

        /// <summary>
        /// Adds add, edit and delete nodes keyed by pOwnerKey plus a suffix, for example
        /// invoice-add.
        /// </summary>
        void GenerateAccountKey(string pOwnerKey, System.Windows.Forms.TreeNode pParent)
        {
            AddNode("新增", pOwnerKey + "-add", pParent);
            AddNode("修改", pOwnerKey + "-edit", pParent);
            AddNode("刪除", pOwnerKey + "-delete", pParent);
        }
        /// <summary>
        /// Clears both the tree and the key map before rebuilding, so repeated calls leave no stale
        /// entries and every node starts unchecked. Hard-coded keys such as flat-group-2-pay-menu
        /// share a generated group prefix but use suffixes GenerateGroupKey never produces, so they
        /// do not replace generated nodes in _NodeList.
        /// </summary>
        public void InitSecurity()
        {
            aMainTreeView.Nodes.Clear();
            _NodeList.Clear();
            var _ShowFloorPlanNode = AddNode("租約平面圖", "showfloorplan-menu");

            var _FlatNode = AddNode("迷你倉", "flat-menu");

            var _FlatGroupNode = AddNode("租金項目", "flat-group-2-menu", _FlatNode);
            GenerateGroupKey(EventType.Flat, _FlatGroupNode);

            var _FloorPlanNode = AddNode("迷你倉管理", "floorplan", _FlatNode);

            AddNode("加入", "floorplan-add", _FloorPlanNode);
            AddNode("更改", "floorplan-edit", _FloorPlanNode);
            AddNode("刪除", "floorplan-delete", _FloorPlanNode);
            AddNode("設計", "floorplan-design", _FloorPlanNode);

            var _FlatDetailNode = AddNode("迷你倉列表", "floorplan-details-menu", _FlatNode);

            var _FlatEventNode = AddNode("事件管理", "flat-event", _FlatNode);
            GenerateEventKey(EventType.Flat, _FlatEventNode);

            var _ContractNode = AddNode("合約管理", "contract-menu");
            AddNode("更改", "contract-edit", _ContractNode);
            AddNode("繳款", "flat-group-2-pay-contract", _ContractNode);
            AddNode("列印借用書", "contract-print", _ContractNode);
            AddNode("列印所有通知書", "contract-outstand-all", _ContractNode);//列印所有通知書
            AddNode("列印單一通知書", "contract-outstand-one", _ContractNode);
            AddNode("停租", "contract-stop", _ContractNode);
            AddNode("取消租約", "contract-cancel", _ContractNode);
            AddNode("複製續約", "contract-clone", _ContractNode);
            AddNode("事件日曆", "event-menu");


            var _CustomerNode = AddNode("客戶資料", "setup-customer");
            AddNode("加入", "customer-add", _CustomerNode);
            AddNode("更改", "customer-edit", _CustomerNode);
            AddNode("刪除", "customer-delete", _CustomerNode);
            AddNode("匯入", "customer-import", _CustomerNode);
            AddNode("匯出", "customer-export", _CustomerNode);

            var _InvoiceNode = AddNode("繳款", "flat-group-2-pay-menu");
            GenerateAccountKey("invoice", _InvoiceNode);
            AddNode("SMS", "invoice-sms", _InvoiceNode);
            AddNode("列印收據", "receive-print", _InvoiceNode);
            AddNode("列印發票", "invoice-print", _InvoiceNode);
            AddNode("列印按金發票", "deposit-print", _InvoiceNode);
            AddNode("修改項目金額", "invoice-amend", _InvoiceNode);

            var _OperationNode = AddNode("優惠及收費", "setup-product");
            AddNode("加入", "product-add", _OperationNode);
            AddNode("更改", "product-edit", _OperationNode);
            AddNode("刪除", "product-delete", _OperationNode);
            AddNode("停用/可用", "product-enabled", _OperationNode);

            var _ReportNode = AddNode("報表", "report");
            AddNode("迷你倉合約報表", "report-flatsum", _ReportNode);
            AddNode("迷你倉繳款報表", "report-payment", _ReportNode);
            AddNode("迷你倉欠租報表", "report-outstanding", _ReportNode);
            AddNode("迷你倉應收賬款報表", "report-aging", _ReportNode);
            AddNode("迷你倉應收報表", "report-expense", _ReportNode);

            var _ExportAndEmailNode = AddNode("匯出及電郵", "export-email");
            AddNode("匯出及電郵設定", "export-email-setup", _ExportAndEmailNode);
            AddNode("電郵測試", "export-email-testing", _ExportAndEmailNode);

            var _SetupNode = AddNode("系統設定", "setup");
            AddNode("大廈資料", "setup-building", _SetupNode);
            AddNode("費用項目設定", "setup-exp", _SetupNode);
            AddNode("業主資料", "setup-owner", _SetupNode);
            AddNode("其他設定", "setup-other", _SetupNode);
            AddNode("選擇設定", "setup-choose", _SetupNode);
            AddNode("系統資料設定", "setup-info", _SetupNode);
            AddNode("過期狀態設定", "setup-expiry", _SetupNode);
            AddNode("合約類別設定", "setup-contracttype", _SetupNode);

            AddNode("員工管理", "setup-user", _SetupNode);
        }

	    /// <summary>
	    /// Only sets Checked to true on matching nodes and unchecks nothing, so checks left from an
	    /// earlier call or from CheckAll remain. Each change raises AfterCheck, which updates the
	    /// image, but children are not touched because the action is Unknown.
	    /// </summary>
	    public void LoadList(long pUserAutoID)
	    {
			var dt = Common.DBController.Fill($@"select * from UserSecurity 
                                                                                where uss_usr_auto_id = {pUserAutoID}");
		    foreach (DataRow dr in dt.Rows)
		    {
			    var _Key = dr["uss_key"].ToString();
			    if (_NodeList.ContainsKey(_Key)) _NodeList[_Key].Checked = true;
		    }
		}

        /// <summary>
        /// Returns the keys of checked nodes sorted with the default string comparer, or an empty
        /// list when nothing is checked.
        /// </summary>
        public List<string> GetCheckedList()
        {
            var _List = new List<string>();
            var _KeyList = from _Node in _NodeList
                                    where _Node.Value.Checked
                                    orderby _Node.Key
                                    select _Node.Key;
            _List = _KeyList.ToList();
            return _List;
        }

        /// <summary>
        /// Adds the node as a root when pParent is null, otherwise under pParent, with pKey as its
        /// Name and Tag and the unchecked image.
        /// </summary>
        System.Windows.Forms.TreeNode AddNode(string pCaption, string pKey, System.Windows.Forms.TreeNode pParent = null)
        {
            System.Windows.Forms.TreeNode _Node = pParent == null ? aMainTreeView.Nodes.Add(pKey, pCaption) : pParent.Nodes.Add(pKey, pCaption);
            _Node.ImageIndex = aCheckState.Images.IndexOfKey("unchecked");
            _Node.SelectedImageIndex = aCheckState.Images.IndexOfKey("unchecked");
            _Node.Tag = pKey;
            _NodeList[pKey] = _Node;
            return _Node;
        }

        /// <summary>
        /// Sets _Loading around the walk so BeforeCheck stays passive for every node it touches.
        /// </summary>
        public void CheckAll(bool pChecked)
        {
            _Loading = true;
            CheckAllNode(pChecked, null);
            _Loading = false;
        }
        /// <summary>
        /// Depth-first: each child is set before its own children, and a null parent starts from
        /// the root nodes; the parent itself is left unchanged.
        /// </summary>
        void CheckAllNode(bool pChecked, System.Windows.Forms.TreeNode pParent = null)
        {
            if (pParent == null)
            {
                foreach (System.Windows.Forms.TreeNode _Node in aMainTreeView.Nodes)
                {
                    _Node.Checked = pChecked;
                    CheckAllNode(pChecked, _Node);
                }
            }
            else
            {
                foreach (System.Windows.Forms.TreeNode _Node in pParent.Nodes)
                {
                    _Node.Checked = pChecked;
                    CheckAllNode(pChecked, _Node);
                }
            }
        }

        private void aMainTreeView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs for every Checked change, whether from the user or from code, so the image always
        /// follows the state; it relies on the checked and unchecked image keys.
        /// </summary>
        private void aMainTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                e.Node.ImageIndex = aCheckState.Images.IndexOfKey("checked");
                e.Node.SelectedImageIndex = aCheckState.Images.IndexOfKey("checked");
            }
            else
            {
                e.Node.ImageIndex = aCheckState.Images.IndexOfKey("unchecked");
                e.Node.SelectedImageIndex = aCheckState.Images.IndexOfKey("unchecked");
            }
        }

        /// <summary>
        /// In BeforeCheck the node still holds its old state, so !e.Node.Checked is the value being
        /// applied, and the children get that value. Changes made in code arrive with action
        /// Unknown and are ignored, which stops CheckAllNode from re-entering here.
        /// </summary>
        private void aMainTreeView_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (_Loading) return;
            if (e.Action != System.Windows.Forms.TreeViewAction.Unknown)
            {
                CheckAllNode(!e.Node.Checked, e.Node);
            }
        }

        /// <summary>
        /// Only a hit on the label text toggles; clicks on the image, the indent or the expander do
        /// nothing here. The node flips and its descendants take its new state, so clicking an
        /// unchecked parent checks it and every node beneath it.
        /// </summary>
        private void aMainTreeView_Click(object sender, EventArgs e)
        {
            var _Info = aMainTreeView.HitTest(aMainTreeView.PointToClient(System.Windows.Forms.Cursor.Position));
            if (_Info.Location == System.Windows.Forms.TreeViewHitTestLocations.Label)
            {
                if (_Info.Node != null)
                {
                    _Loading = true;
                    System.Windows.Forms.TreeNode _Node = _Info.Node;
                    if (_Node != null)
                    {
                        _Node.Checked = !_Node.Checked;
                        CheckAllNode(_Node.Checked, _Node);
                    }
                    _Loading = false;
                    aMainTreeView.SelectedNode = _Info.Node;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Names image 0 checked and image 1 unchecked; AddNode and AfterCheck look images up by
        /// these keys, and IndexOfKey returns -1 for any other name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSecurity));
            this.aMainTreeView = new System.Windows.Forms.TreeView();
            this.aCheckState = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // aMainTreeView
            // 
            this.aMainTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTreeView.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 136);
            this.aMainTreeView.ImageIndex = 0;
            this.aMainTreeView.ImageList = this.aCheckState;
            this.aMainTreeView.Location = new System.Drawing.Point(0, 0);
            this.aMainTreeView.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.aMainTreeView.Name = "aMainTreeView";
            this.aMainTreeView.SelectedImageIndex = 0;
            this.aMainTreeView.Size = new System.Drawing.Size(484, 329);
            this.aMainTreeView.TabIndex = 0;
            this.aMainTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.aMainTreeView_BeforeCheck);
            this.aMainTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.aMainTreeView_AfterCheck);
            this.aMainTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.aMainTreeView_BeforeCollapse);
            this.aMainTreeView.Click += new System.EventHandler(this.aMainTreeView_Click);
            // 
            // aCheckState
            // 
            this.aCheckState.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("aCheckState.ImageStream");
            this.aCheckState.TransparentColor = System.Drawing.Color.Transparent;
            this.aCheckState.Images.SetKeyName(0, "checked");
            this.aCheckState.Images.SetKeyName(1, "unchecked");
            // 
            // UserSecurity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTreeView);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 136);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UserSecurity";
            this.Size = new System.Drawing.Size(484, 329);
            this.ResumeLayout(false);
        }
    }
}
