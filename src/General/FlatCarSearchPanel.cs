using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Search panel of the car lease list: plate and owner. Id -1 and empty text mean "any".
    /// </summary>
    public class FlatCarSearchPanel : UserControl
    {
        private FlowLayoutPanel aMainPanel;
        private TextBox aCode;
        private ComboBox aOwner;
        private Button aSearch;

        /// <summary>
        /// Starting with an empty handler lets aSearch_Click raise the event without a null check.
        /// </summary>
        public event EventHandler OnSearch = (sender, e) =>
        {

        };

        public FlatCarSearchPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the owner list, headed by "全部" (id -1).
        /// </summary>
        public void LoadOwner(EventType pType)
        {
            FlatSearchPanel.SetComboData(aOwner, Common.DBController.Fill("select _auto_id, own_name as name from [Owner] order by own_name"));
        }

        public void ClearData()
        {
            // Before LoadOwner binds the list, ValueMember is empty and setting SelectedValue
            // would throw. The value is a long so it equals the long ids in the bound table.
            if (aOwner.DataSource != null) aOwner.SelectedValue = -1L;
            aCode.Text = "";
        }

        public string Code { get { return aCode.Text.Trim(); } set { aCode.Text = value; } }
        /// <summary>
        /// The default passed here, -1, is the same id the "全部" row carries.
        /// </summary>
        public long OwnerAutoID { get { return Common.GetComboID(aOwner, -1); } }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }

        private void InitializeComponent()
        {
            this.aMainPanel = FlatSearchPanel.NewGroup();
            this.aCode = new TextBox();
            this.aOwner = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aSearch = new Button { Text = "搜尋", Width = 90, Height = 32, Margin = new Padding(8, 2, 2, 0) };
            this.SuspendLayout();
            FlatSearchPanel.AddField(aMainPanel, "車牌", aCode, 120);
            FlatSearchPanel.AddField(aMainPanel, "車主", aOwner, 160);
            aMainPanel.Controls.Add(aSearch);
            this.aSearch.Click += new EventHandler(this.aSearch_Click);
            this.aMainPanel.Dock = DockStyle.Fill;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.aMainPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "FlatCarSearchPanel";
            this.ResumeLayout(false);
        }
    }
}
