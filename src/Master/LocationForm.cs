/*
 * A modal dialog that collects a name, a whole-number order and, when asked, a decimal amount.
 * Callers set Title and the initial values, call ShowDialog, and read LocationText, Index and
 * Amount back after OK. The amount panel stays hidden until ShowAmount is called. The OK and
 * Cancel buttons close the dialog through their DialogResult settings, and F4 presses OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace rental.Master
{
    /// <summary>
    /// 显示文字。
    /// </summary>
    public class LocationForm : System.Windows.Forms.Form
    {
        private memdb.controls.button aOk;
        private ImageList imageList1;

        private Label aTitle;
        private TextBox aLocation;
        private memdb.controls.button aCancel;
        private System.Windows.Forms.Label aAmountSuffix;
        private memdb.controls.numberinput aAmount;
        private System.Windows.Forms.Label aAmountCaption;
        private System.Windows.Forms.Panel aAmountGroup;
        private memdb.controls.numberinput aIndex;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public LocationForm()
        {
            InitializeComponent();
            // Called after InitializeComponent so that the controls passed in already exist.
            memdb.main.AddHighlight(this, this.Controls);
        }
        /// <summary>
        /// The amount panel starts hidden and nothing here hides it again, so call this before
        /// ShowDialog for the amount to be shown.
        /// </summary>
        public void ShowAmount() {
            aAmountGroup.Visible = true;
        }
        /// <summary>
        /// The getter reads aAmount's parsed value; the setter passes the value's text with the
        /// format "n2" to the input.
        /// </summary>
        public Decimal Amount
        {
            get
            {
                return aAmount.GetValue();
            }
            set
            {
                aAmount.SetValue(value.ToString(),"n2");
            }
        }
        public String AmountCaption
        {
            get
            {
                return aAmountCaption.Text;
            }
            set
            {
                aAmountCaption.Text = value;
            }
        }
        public String AmountSuffix
        {
            get
            {
                return aAmountSuffix.Text;
            }
            set
            {
                aAmountSuffix.Text = value;
            }
        }

        /// <summary>
        /// aIndex disallows decimals and the setter uses "f0", so Index holds a whole number typed
        /// as Decimal; ListingCommand converts it to Int32 when adding and reads lst_index into it
        /// when editing.
        /// </summary>
        public Decimal Index
        {
            get
            {
                return aIndex.GetValue();
            }
            set
            {
                aIndex.SetValue(value.ToString(), "f0");
            }
        }

        /// <summary>
        /// 显示标题。
        /// </summary>
        public String Title
        {
            get
            {
                return aTitle.Text;
            }
            set
            {
                aTitle.Text = value;
            }
        }
        /// <summary>
        /// 显示文字。
        /// </summary>
        public String LocationText
        {
            get
            {
                return aLocation.Text;
            }
            set
            {
                aLocation.Text = value;
            }
        }
      
        #region Windows 窗体设计器生成的代码

 
        private void aCancel_Click(object sender, EventArgs e)
        {
      
        }

        private void aOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview lets the form see F4 even while the text box has focus; clicking aOk, whose
        /// DialogResult is OK, ends ShowDialog with OK.
        /// </summary>
        private void LocationForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4) aOk.PerformClick();
        }

        private void LocationForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 释放正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationForm));
            this.aOk = new memdb.controls.button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.aTitle = new System.Windows.Forms.Label();
            this.aLocation = new System.Windows.Forms.TextBox();
            this.aCancel = new memdb.controls.button();
            this.aAmountSuffix = new System.Windows.Forms.Label();
            this.aAmount = new memdb.controls.numberinput();
            this.aAmountCaption = new System.Windows.Forms.Label();
            this.aAmountGroup = new System.Windows.Forms.Panel();
            this.aIndex = new memdb.controls.numberinput();
            this.label1 = new System.Windows.Forms.Label();
            this.aAmountGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // aOk
            // 
            this.aOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aOk.BackgroundImage")));
            this.aOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aOk.Caption = "確定";
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F);
            this.aOk.ImageIndex = 0;
            this.aOk.ImageList = this.imageList1;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(86, 184);
            this.aOk.Name = "aOk";
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.F4;
            this.aOk.Size = new System.Drawing.Size(125, 42);
            this.aOk.TabIndex = 3;
            this.aOk.Text = "確定 F4";
            this.aOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "ok");
            this.imageList1.Images.SetKeyName(1, "cancel");
            // 
            // aTitle
            // 
            this.aTitle.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aTitle.Location = new System.Drawing.Point(12, 10);
            this.aTitle.Name = "aTitle";
            this.aTitle.Size = new System.Drawing.Size(513, 38);
            this.aTitle.TabIndex = 0;
            this.aTitle.Text = "請輸入屋苑名稱:";
            this.aTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aLocation
            // 
            this.aLocation.Location = new System.Drawing.Point(15, 65);
            this.aLocation.Name = "aLocation";
            this.aLocation.Size = new System.Drawing.Size(510, 28);
            this.aLocation.TabIndex = 0;
            // 
            // aCancel
            // 
            this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
            this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCancel.Caption = "取消 ESC";
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F);
            this.aCancel.ImageIndex = 1;
            this.aCancel.ImageList = this.imageList1;
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(324, 184);
            this.aCancel.Name = "aCancel";
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.Size = new System.Drawing.Size(125, 42);
            this.aCancel.TabIndex = 4;
            this.aCancel.Text = "取消 ESC";
            this.aCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // aAmountSuffix
            // 
            this.aAmountSuffix.AutoSize = true;
            this.aAmountSuffix.Location = new System.Drawing.Point(143, 8);
            this.aAmountSuffix.Name = "aAmountSuffix";
            this.aAmountSuffix.Size = new System.Drawing.Size(23, 20);
            this.aAmountSuffix.TabIndex = 32;
            this.aAmountSuffix.Text = "%";
            // 
            // aAmount
            // 
            this.aAmount.AllowDecimal = true;
            this.aAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aAmount.Location = new System.Drawing.Point(63, 4);
            this.aAmount.Name = "aAmount";
            this.aAmount.Size = new System.Drawing.Size(78, 28);
            this.aAmount.TabIndex = 0;
            this.aAmount.Text = "0";
            this.aAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aAmountCaption
            // 
            this.aAmountCaption.AutoSize = true;
            this.aAmountCaption.Location = new System.Drawing.Point(3, 8);
            this.aAmountCaption.Name = "aAmountCaption";
            this.aAmountCaption.Size = new System.Drawing.Size(45, 20);
            this.aAmountCaption.TabIndex = 31;
            this.aAmountCaption.Text = "費用:";
            // 
            // aAmountGroup
            // 
            this.aAmountGroup.Controls.Add(this.aAmountCaption);
            this.aAmountGroup.Controls.Add(this.aAmountSuffix);
            this.aAmountGroup.Controls.Add(this.aAmount);
            this.aAmountGroup.Location = new System.Drawing.Point(12, 133);
            this.aAmountGroup.Name = "aAmountGroup";
            this.aAmountGroup.Size = new System.Drawing.Size(510, 40);
            this.aAmountGroup.TabIndex = 2;
            this.aAmountGroup.Visible = false;
            // 
            // aIndex
            // 
            this.aIndex.AllowDecimal = false;
            this.aIndex.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aIndex.Location = new System.Drawing.Point(75, 99);
            this.aIndex.Name = "aIndex";
            this.aIndex.Size = new System.Drawing.Size(78, 28);
            this.aIndex.TabIndex = 1;
            this.aIndex.Text = "0";
            this.aIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 32;
            this.label1.Text = "次序:";
            // 
            // LocationForm
            // 
            this.AcceptButton = this.aOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.aCancel;
            this.ClientSize = new System.Drawing.Size(537, 254);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aIndex);
            this.Controls.Add(this.aAmountGroup);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.aLocation);
            this.Controls.Add(this.aTitle);
            this.Controls.Add(this.aOk);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "LocationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "輸入字串";
            this.Shown += new System.EventHandler(this.LocationForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LocationForm_KeyDown);
            this.aAmountGroup.ResumeLayout(false);
            this.aAmountGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
