using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Search panel of the customer list: name (Chinese or English), code, telephone and e-mail.
    /// Empty text means "any".
    /// </summary>
    public class CustomerEditSearch : UserControl
    {
        private FlowLayoutPanel aMainPanel;
        private TextBox aCustomerName;
        private TextBox aCustomerCode;
        private TextBox aCustomerTel;
        private TextBox aCustomerEmail;
        private Button aSearch;

        /// <summary>
        /// Starting with an empty handler lets aSearch_Click raise the event without a null check.
        /// </summary>
        public event EventHandler OnSearch = (sender, e) =>
        {

        };

        public CustomerEditSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getters trim and the setters do not, so a field of spaces reads back as empty,
        /// meaning "any".
        /// </summary>
        public string CustomerName { get { return aCustomerName.Text.Trim(); } set { aCustomerName.Text = value; } }
        public string CustomerCode { get { return aCustomerCode.Text.Trim(); } set { aCustomerCode.Text = value; } }
        public string CustomerTel { get { return aCustomerTel.Text.Trim(); } set { aCustomerTel.Text = value; } }
        public string CustomerEmail { get { return aCustomerEmail.Text.Trim(); } set { aCustomerEmail.Text = value; } }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }

        private void aField_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any field searches, as the 搜尋 button does.
            if (e.KeyCode == Keys.Enter)
            {
                // Keeps the Enter keystroke from reaching the text box after the search is raised.
                e.SuppressKeyPress = true;
                OnSearch(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fields appear left to right in call order, and every box gets the Enter-to-search
        /// handler.
        /// </summary>
        private void AddField(string pCaption, TextBox pText, int pWidth)
        {
            aMainPanel.Controls.Add(new Label { Text = pCaption, AutoSize = true, Margin = new Padding(6, 8, 0, 0) });
            pText.Width = pWidth;
            pText.Margin = new Padding(2, 4, 2, 0);
            pText.KeyDown += new KeyEventHandler(this.aField_KeyDown);
            aMainPanel.Controls.Add(pText);
        }

        private void InitializeComponent()
        {
            this.aMainPanel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            this.aCustomerName = new TextBox { Name = "aCustomerName" };
            this.aCustomerCode = new TextBox { Name = "aCustomerCode" };
            this.aCustomerTel = new TextBox { Name = "aCustomerTel" };
            this.aCustomerEmail = new TextBox { Name = "aCustomerEmail" };
            this.aSearch = new Button { Name = "aSearch", Text = "搜尋", Width = 90, Height = 32, Margin = new Padding(8, 2, 2, 0) };
            this.SuspendLayout();
            AddField("名稱", aCustomerName, 140);
            AddField("編號", aCustomerCode, 100);
            AddField("電話", aCustomerTel, 110);
            AddField("電郵", aCustomerEmail, 160);
            aMainPanel.Controls.Add(aSearch);
            this.aSearch.Click += new EventHandler(this.aSearch_Click);
            this.aMainPanel.Dock = DockStyle.Fill;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.aMainPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "CustomerEditSearch";
            this.ResumeLayout(false);
        }
    }
}
