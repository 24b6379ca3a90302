// Stand-in for the maker's memdb.controls.menuform: a window of large menu buttons with shortcut keys.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace memdb.controls
{
    public class ButtonClickArgs : EventArgs
    {
        public object Sender;
        public button Button;
        public string Caption;
        public string Icon;
        public Keys? Key;
        public int? WidthCount;

        /// <summary>
        /// The window whose button was clicked, and (in an editform) the control it shows.
        /// </summary>
        public Form MainForm;
        public Control ContentControl;

        /// <summary>
        /// The value handed to AddButton, which a handler may replace before passing the args on.
        /// </summary>
        public object Args { get; set; }

        public ButtonClickArgs(object pSender, button pButton, string pCaption, string pIcon, Keys? pKey, int? pWidthCount, object pArgs)
        {
            Sender = pSender;
            Button = pButton;
            Caption = pCaption;
            Icon = pIcon;
            Key = pKey;
            WidthCount = pWidthCount;
            Args = pArgs;
        }
    }

    public class menuform : Form
    {
        private const int ButtonWidth = 220;
        private const int ButtonHeight = 64;
        private const int Columns = 3;

        private readonly Label _TitleLabel = new Label();
        private readonly FlowLayoutPanel _ButtonPanel = new FlowLayoutPanel();
        private readonly List<Control> _Items = new List<Control>();

        public menuform()
        {
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
            _TitleLabel.Dock = DockStyle.Top;
            // A least height, which the form's scaling leaves as it is, keeps room for the heading's text.
            _TitleLabel.MinimumSize = new Size(0, 48);
            _TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            _TitleLabel.Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold);
            _ButtonPanel.Dock = DockStyle.Fill;
            _ButtonPanel.Padding = new Padding(10);
            _ButtonPanel.AutoScroll = true;
            Controls.Add(_ButtonPanel);
            Controls.Add(_TitleLabel);
        }

        /// <summary>
        /// The heading above the buttons.
        /// </summary>
        public string Title
        {
            get { return _TitleLabel.Text; }
            set { _TitleLabel.Text = value; }
        }

        /// <summary>
        /// Where this menu stands in the menu tree ("1", "4.2", ...), set by ShowForm.
        /// </summary>
        public string PathCaption { get; set; } = "";

        public button AddButton(string pCaption, string pIcon, Keys pKey, int pWidthCount, EventHandler<ButtonClickArgs> pHandler, object pArgs, bool pEnabled)
        {
            var item = new button();
            item.Caption = pCaption;
            if (pKey != Keys.None && pKey != Keys.Escape) item.Text = string.Format("{0} {1}", pCaption, pKey);
            item.Key = pIcon;
            item.ShortcutKey = pKey;
            item.WidthCount = pWidthCount;
            item.Enabled = pEnabled;
            item.Font = new Font(FontFamily.GenericSansSerif, 12F);
            item.Size = new Size(ButtonWidth * Math.Max(1, pWidthCount) + 6 * (Math.Max(1, pWidthCount) - 1), ButtonHeight);
            item.Margin = new Padding(3);
            item.Click += (sender, e) =>
            {
                if (pHandler != null) pHandler(sender, new ButtonClickArgs(sender, item, pCaption, pIcon, pKey, pWidthCount, pArgs) { MainForm = this });
            };
            _Items.Add(item);
            return item;
        }

        /// <summary>
        /// Leaves pCount empty button places; 0 only ends the row.
        /// </summary>
        public void AddButtonSpace(int pCount)
        {
            var space = new Panel();
            space.Size = new Size(pCount > 0 ? ButtonWidth * pCount + 6 * (pCount - 1) : 0, ButtonHeight);
            space.Margin = new Padding(3);
            _Items.Add(space);
        }

        /// <summary>
        /// Lays out the buttons added so far.
        /// </summary>
        public void RefreshButton()
        {
            _ButtonPanel.SuspendLayout();
            _ButtonPanel.Controls.Clear();
            _ButtonPanel.Controls.AddRange(_Items.ToArray());
            _ButtonPanel.ResumeLayout();
            // The rows as the panel flows them within its padding: wide buttons and spaces take
            // more than one place.
            int width = Columns * (ButtonWidth + 6) + 30, rows = 0, x = width;
            foreach (var item in _Items)
            {
                int itemWidth = item.Width + item.Margin.Horizontal;
                if (x + itemWidth > width - _ButtonPanel.Padding.Horizontal) { rows++; x = 0; }
                x += itemWidth;
            }
            // The heading wraps within the window's width and takes the height of all its lines.
            int title = Math.Max(48, TextRenderer.MeasureText(Title, _TitleLabel.Font, new Size(width, 0), TextFormatFlags.WordBreak).Height);
            _TitleLabel.MinimumSize = new Size(0, title);
            ClientSize = new Size(width, Math.Max(200, rows * (ButtonHeight + 6) + 32 + title));
        }

        /// <summary>
        /// Shows the menu as a dialog over pOwner with its caption and place in the menu tree.
        /// </summary>
        public DialogResult ShowForm(IWin32Window pOwner, string pCaption, string pPathCaption)
        {
            Text = pCaption;
            if (string.IsNullOrEmpty(Title)) Title = pCaption;
            PathCaption = pPathCaption;
            RefreshButton();
            return pOwner == null ? ShowDialog() : ShowDialog(pOwner);
        }
    }
}
