/*
 * Provides a paging bar and a small message dialog for data screens. PageControl pairs four
 * navigation buttons with a page-size drop-down; a button click moves CurrentIndex within
 * 1..MaxIndex and then raises DataBarClick, naming the action. The host sets MaxIndex, reads
 * CurrentIndex and GetPageSize to load the page, and calls RefreshText to update the caption.
 * WaitForm shows a topmost, centred message whose cancel button closes the form.
 */
namespace rental.General {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using memdb;
    using rental;
    using System.Data.Common;
    using DevExpress.XtraReports.UI;
    using System.Data.SqlClient;

    public class PageControl : UserControl {
        private DevExpress.XtraEditors.DataNavigator aMainDataBar;
        private DevExpress.Utils.ImageCollection aImageCollection;
        private DevExpress.XtraEditors.ComboBoxEdit aPageSize;

        public event EventHandler<DataBarClickArgs> DataBarClick = delegate { };

        /// <summary>
        /// One-based page numbers shared with the host; the control never computes MaxIndex itself,
        /// and clicks do not refresh the caption text.
        /// </summary>
        public int CurrentIndex = 0;
        public int MaxIndex = 0;

        /// <summary>
        /// Set while the drop-down is being filled so that setting SelectedIndex in the constructor
        /// does not raise a PageSize event.
        /// </summary>
        public bool Loading = false;

        private IContainer components = null;

        public PageControl() {
            InitializeComponent();

            Loading = true;
            Common.SetApperance(aPageSize, this.Font);

            // 初始化內容
            aPageSize.Properties.Items.Add(new KeyPair { Caption = "100", AutoID = 100 });
            aPageSize.Properties.Items.Add(new KeyPair { Caption = "200", AutoID = 200 });
            aPageSize.Properties.Items.Add(new KeyPair { Caption = "500", AutoID = 500 });
            aPageSize.Properties.Items.Add(new KeyPair { Caption = "1000", AutoID = 1000 });
            // AutoID -1 stands for all records; GetPageSize also returns -1 when nothing is
            // selected, so a caller cannot tell the two apart.
            aPageSize.Properties.Items.Add(new KeyPair { Caption = "所有記錄", AutoID = -1 });
            aPageSize.SelectedIndex = 0;

            aPageSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            aPageSize.Properties.Appearance.Options.UseTextOptions = true;

            aPageSize.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            aPageSize.Properties.AppearanceDropDown.Options.UseTextOptions = true;

            Loading = false;

            RefreshText();
        }

        public void RefreshText() {
            aMainDataBar.TextStringFormat = string.Format("第 {0} 頁，共 {1} 頁", CurrentIndex, MaxIndex);
        }

        /// <summary>
        /// Selects the item whose AutoID matches, or appends a new one; for example 300 adds a
        /// "300" item after the all-records entry. Loading is not set here, so a change of
        /// selection raises a PageSize event.
        /// </summary>
        public void SetPageSize(int pSize) {
            bool Found = false;
            foreach(KeyPair aKeyPair in aPageSize.Properties.Items) {
                if(aKeyPair.AutoID == pSize) {
                    Found = true;
                    aPageSize.SelectedItem = aKeyPair;
                    break;
                }
            }

            if (!Found) {
                aPageSize.SelectedIndex = aPageSize.Properties.Items.Add(new KeyPair { Caption = pSize.ToString(), AutoID = pSize });
            }
        }

        public int GetPageSize() {
            int Result = -1;
            if (aPageSize.SelectedItem != null) {
                Result = Convert.ToInt32(((KeyPair)aPageSize.SelectedItem).AutoID);
            }
            return Result;
        }

        /// <summary>
        /// Only "pre" and "next" are clamped. Tracing: at page 1, "pre" gives 0, which becomes 1;
        /// with MaxIndex 5, "next" at page 5 gives 6, which becomes 5. "first" always sets 1 and
        /// "last" sets MaxIndex, so both can leave 1 and 0 when MaxIndex is 0.
        /// </summary>
        private void aMainDataBar_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e) {
            switch (e.Button.Tag.ToString()) {
                case "first":
                    CurrentIndex = 1;
                    break; // 第一筆
                case "pre":
                    CurrentIndex--;
                    if (CurrentIndex <= 0) CurrentIndex = 1; // 前一筆
                    break;
                case "next":
                    CurrentIndex++;
                    if (CurrentIndex > MaxIndex) CurrentIndex = MaxIndex; // 下一筆
                    break;
                case "last":
                    CurrentIndex = MaxIndex;
                    break; // 最後一筆
                default: break;
            }

            // The event is raised after CurrentIndex is updated so handlers see the new page; it
            // fires even if the index did not change.
            if (e.Button.Tag.ToString() == "first") DataBarClick(this, new DataBarClickArgs() { Click = DataBarClickEumn.First });
            else if (e.Button.Tag.ToString() == "pre") DataBarClick(this, new DataBarClickArgs() { Click = DataBarClickEumn.Previous });
            else if (e.Button.Tag.ToString() == "next") DataBarClick(this, new DataBarClickArgs() { Click = DataBarClickEumn.Next });
            else if (e.Button.Tag.ToString() == "last") DataBarClick(this, new DataBarClickArgs() { Click = DataBarClickEumn.Last });
        }

        private void aPageSize_SelectedIndexChanged(object sender, EventArgs e) {
            if (Loading) return;
            DataBarClick(this, new DataBarClickArgs() { Click = DataBarClickEumn.PageSize });
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every built-in navigator button is hidden; the four custom buttons carry the tags that
        /// the click switch matches, and their image indexes 0, 3, 2, 1 select the first, prev,
        /// next and last images.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageControl));
            aMainDataBar = new DevExpress.XtraEditors.DataNavigator();
            aImageCollection = new DevExpress.Utils.ImageCollection(components);
            aPageSize = new DevExpress.XtraEditors.ComboBoxEdit();
            ((ISupportInitialize)aImageCollection).BeginInit();
            ((ISupportInitialize)aPageSize.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // aMainDataBar
            // 
            aMainDataBar.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
            aMainDataBar.Appearance.Options.UseFont = true;
            aMainDataBar.Buttons.Append.Visible = false;
            aMainDataBar.Buttons.CancelEdit.Visible = false;
            aMainDataBar.Buttons.EndEdit.Visible = false;
            aMainDataBar.Buttons.First.Visible = false;
            aMainDataBar.Buttons.ImageList = aImageCollection;
            aMainDataBar.Buttons.Last.Visible = false;
            aMainDataBar.Buttons.Next.Visible = false;
            aMainDataBar.Buttons.NextPage.Visible = false;
            aMainDataBar.Buttons.Prev.Visible = false;
            aMainDataBar.Buttons.PrevPage.Visible = false;
            aMainDataBar.Buttons.Remove.Visible = false;
            aMainDataBar.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
                new DevExpress.XtraEditors.NavigatorCustomButton(-1, 0, true, true, "", "first"),
                new DevExpress.XtraEditors.NavigatorCustomButton(-1, 3, true, true, "", "pre"),
                new DevExpress.XtraEditors.NavigatorCustomButton(-1, 2, true, true, "", "next"),
                new DevExpress.XtraEditors.NavigatorCustomButton(-1, 1, true, true, "", "last")});
            aMainDataBar.Dock = DockStyle.Fill;
            aMainDataBar.Location = new Point(0, 0);
            aMainDataBar.Name = "aMainDataBar";
            aMainDataBar.Size = new Size(352, 46);
            aMainDataBar.TabIndex = 0;
            aMainDataBar.Text = "dataNavigator1";
            aMainDataBar.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.Center;
            aMainDataBar.TextStringFormat = "第 {0} 頁，共 {1} 頁";
            aMainDataBar.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(aMainDataBar_ButtonClick);
            // 
            // aImageCollection
            // 
            aImageCollection.ImageSize = new Size(32, 32);
            aImageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("aImageCollection.ImageStream");
            aImageCollection.InsertGalleryImage("first", "images/arrows/first_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/first_32x32.png"), 0);
            aImageCollection.Images.SetKeyName(0, "first");
            aImageCollection.InsertGalleryImage("last", "images/arrows/last_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/last_32x32.png"), 1);
            aImageCollection.Images.SetKeyName(1, "last");
            aImageCollection.InsertGalleryImage("next", "images/arrows/next_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/next_32x32.png"), 2);
            aImageCollection.Images.SetKeyName(2, "next");
            aImageCollection.InsertGalleryImage("prev", "images/arrows/prev_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/prev_32x32.png"), 3);
            aImageCollection.Images.SetKeyName(3, "prev");
            // 
            // aPageSize
            // 
            aPageSize.Dock = DockStyle.Right;
            aPageSize.Location = new Point(352, 0);
            aPageSize.Name = "aPageSize";
            aPageSize.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
            aPageSize.Properties.Appearance.Options.UseFont = true;
            aPageSize.Properties.AutoHeight = false;
            aPageSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            aPageSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            aPageSize.Size = new Size(99, 46);
            aPageSize.TabIndex = 1;
            aPageSize.SelectedIndexChanged += new EventHandler(aPageSize_SelectedIndexChanged);
            // 
            // PageControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(aMainDataBar);
            this.Controls.Add(aPageSize);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "PageControl";
            this.Size = new Size(451, 46);
            ((ISupportInitialize)aImageCollection).EndInit();
            ((ISupportInitialize)aPageSize.Properties).EndInit();
            this.ResumeLayout(false);
        }

        public class DataBarClickArgs : EventArgs {
            /// <summary>
            /// Tells handlers which button or drop-down change raised DataBarClick.
            /// </summary>
            public DataBarClickEumn Click = DataBarClickEumn.None;

            public DataBarClickArgs() { }
        }

        public enum DataBarClickEumn {
            None,
            First,
            Previous,
            Next, 
            Last,
            PageSize
        }
    }

    // 通知小視窗
    public class WaitForm : Form {
        private Label aMessage;
        private DevExpress.XtraEditors.SimpleButton aClose;
        private IContainer components = null;

        public WaitForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The cancel button does nothing but close the form.
        /// </summary>
        private void aClose_Click(object sender, EventArgs e) {
            Close();
        }

        // 訊息
        public string Message { get { return aMessage.Text; } set { aMessage.Text = value; } }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            aMessage = new Label();
            aClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // aMessage
            // 
            aMessage.Location = new Point(12, 9);
            aMessage.Name = "aMessage";
            aMessage.Size = new Size(426, 86);
            aMessage.TabIndex = 0;
            aMessage.Text = "進行中…";
            aMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // aClose
            // 
            aClose.AllowFocus = false;
            aClose.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
            aClose.Appearance.Options.UseFont = true;
            aClose.Location = new Point(158, 137);
            aClose.Name = "aClose";
            aClose.Size = new Size(134, 38);
            aClose.TabIndex = 0;
            aClose.TabStop = false;
            aClose.Text = "取消";
            aClose.Click += new EventHandler(aClose_Click);
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(450, 198);
            this.Controls.Add(aClose);
            this.Controls.Add(aMessage);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WaitForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
