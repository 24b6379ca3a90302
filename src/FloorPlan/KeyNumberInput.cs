using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.FloorPlan
{
    /// <summary>
    /// One line of the rent panel: a caption, the price (租金) and the deposit (按金) of the paid
    /// type whose id is AutoID.
    /// </summary>
    public class KeyNumberInput : UserControl
    {
        private Label aCaption;
        private memdb.controls.numberinput aPrice;
        private memdb.controls.numberinput aDeposit;

        /// <summary>
        /// Raised when the price or the deposit text changes, also when set in code.
        /// </summary>
        public event EventHandler OnValueChange;

        /// <summary>
        /// The key into DrawItemBox.BoxInfo.PaidTypePrice.
        /// </summary>
        public long AutoID = -1;

        public KeyNumberInput()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }

        public decimal Price
        {
            get { return aPrice.GetValue(); }
            // Written with the invariant culture so the text always uses "." as the decimal point,
            // whatever culture the machine runs under.
            set { aPrice.SetValue(value.ToString(System.Globalization.CultureInfo.InvariantCulture), "f2"); }
        }

        public decimal Deposit
        {
            get { return aDeposit.GetValue(); }
            set { aDeposit.SetValue(value.ToString(System.Globalization.CultureInfo.InvariantCulture), "f2"); }
        }

        /// <summary>
        /// Both inputs share this handler, so listeners get this control as sender and cannot tell
        /// whether the price or the deposit changed.
        /// </summary>
        private void OnInputTextChanged(object sender, EventArgs e)
        {
            if (OnValueChange != null) OnValueChange(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.aCaption = new Label();
            this.aPrice = new memdb.controls.numberinput();
            this.aDeposit = new memdb.controls.numberinput();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Location = new Point(0, 3);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new Size(155, 26);
            this.aCaption.Text = "-";
            this.aCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aPrice
            // 
            this.aPrice.AllowDecimal = true;
            this.aPrice.AllowEmpty = false;
            this.aPrice.Location = new Point(160, 3);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new Size(70, 26);
            this.aPrice.TabIndex = 0;
            this.aPrice.Text = "0";
            this.aPrice.TextChanged += new EventHandler(this.OnInputTextChanged);
            // 
            // aDeposit
            // 
            this.aDeposit.AllowDecimal = true;
            this.aDeposit.AllowEmpty = false;
            this.aDeposit.Location = new Point(236, 3);
            this.aDeposit.Name = "aDeposit";
            this.aDeposit.Size = new Size(77, 26);
            this.aDeposit.TabIndex = 1;
            this.aDeposit.Text = "0";
            this.aDeposit.TextChanged += new EventHandler(this.OnInputTextChanged);
            // 
            // KeyNumberInput
            // 
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.aDeposit);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "KeyNumberInput";
            this.Size = new Size(316, 32);
            this.ResumeLayout(false);
        }
    }
}
