// Stand-in for the maker's memdb.controls.editform: a window with a row of buttons, an optional
// title and search panel, and one content control that the buttons act on.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace memdb.controls
{
    public class editform : Form
    {
        private readonly FlowLayoutPanel _ButtonPanel = new FlowLayoutPanel();
        private readonly FlowLayoutPanel _SearchPanel = new FlowLayoutPanel();
        private readonly Panel _ContentPanel = new Panel();
        private readonly Panel _FooterPanel = new Panel();
        private readonly System.Collections.Generic.List<button> _Buttons = new System.Collections.Generic.List<button>();
        private Control _Content;

        public editform()
        {
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
            Font = new Font(FontFamily.GenericSansSerif, 10F);
            ClientSize = new Size(800, 500);
            _ButtonPanel.Height = 44;
            _ButtonPanel.Padding = new Padding(4);
            _SearchPanel.Dock = DockStyle.Top;
            _SearchPanel.AutoSize = true;
            _SearchPanel.WrapContents = false;
            _SearchPanel.FlowDirection = FlowDirection.TopDown;
            _ContentPanel.Dock = DockStyle.Fill;
            _FooterPanel.Dock = DockStyle.Bottom;
            _FooterPanel.AutoSize = true;
            Controls.Add(_ContentPanel);
            Controls.Add(_FooterPanel);
            Controls.Add(_SearchPanel);
            Controls.Add(_ButtonPanel);
            ButtonPanelDockStyle = DockStyle.Top;
        }

        /// <summary>
        /// Where the button row stands: at the top or at the bottom.
        /// </summary>
        public DockStyle ButtonPanelDockStyle
        {
            get { return _ButtonPanel.Dock; }
            set { _ButtonPanel.Dock = value; }
        }

        /// <summary>
        /// Adds a button; a click hands the form and its content control to the handler.
        /// pGroup true puts the button with the list's commands on the left, false with the
        /// form's own on the right.
        /// </summary>
        public button AddButton(string pCaption, string pIcon, Keys pKey, bool pGroup = true, EventHandler<ButtonClickArgs> pHandler = null, object pArgs = null, bool pEnabled = true)
        {
            var item = new button();
            item.Caption = pCaption;
            if (pKey != Keys.None) item.Text = string.Format("{0} {1}", pCaption, pKey);
            item.Key = pIcon;
            item.ShortcutKey = pKey;
            item.Enabled = pEnabled && (pHandler != null || pKey == Keys.F1);
            item.AutoSize = true;
            item.Height = 34;
            item.Tag = pGroup;
            item.Click += (sender, e) =>
            {
                if (pHandler != null)
                    pHandler(sender, new ButtonClickArgs(sender, item, pCaption, pIcon, pKey, 1, pArgs) { MainForm = this, ContentControl = _Content });
            };
            _Buttons.Add(item);
            return item;
        }

        /// <summary>
        /// Lays out the buttons added so far, the list's commands first.
        /// </summary>
        public void RefreshButton()
        {
            _ButtonPanel.Controls.Clear();
            foreach (var b in _Buttons) if (true.Equals(b.Tag)) _ButtonPanel.Controls.Add(b);
            foreach (var b in _Buttons) if (!true.Equals(b.Tag)) _ButtonPanel.Controls.Add(b);
        }

        public void HideButtonPanel()
        {
            _ButtonPanel.Visible = false;
        }

        /// <summary>
        /// Shows the control as the window's content; pFitSize sizes the window to it.
        /// </summary>
        public void AddContent(Control pContent, bool pFitSize = false)
        {
            _Content = pContent;
            pContent.Dock = DockStyle.Fill;
            if (pFitSize)
            {
                ClientSize = new Size(pContent.Width, pContent.Height + _ButtonPanel.Height + _SearchPanel.Height);
            }
            _ContentPanel.Controls.Clear();
            _ContentPanel.Controls.Add(pContent);
        }

        /// <summary>
        /// Adds a search control above the content; one that does not size itself spans the window.
        /// </summary>
        public void AddSearch(Control pSearch)
        {
            if (!pSearch.AutoSize) pSearch.Width = Math.Max(pSearch.Width, ClientSize.Width - pSearch.Margin.Horizontal);
            _SearchPanel.Controls.Add(pSearch);
        }

        public void AddFooter(Control pFooter)
        {
            pFooter.Dock = DockStyle.Fill;
            // An AutoSize panel takes no height from a docked child, so it keeps the footer's.
            _FooterPanel.MinimumSize = new Size(0, pFooter.Height);
            _FooterPanel.Controls.Add(pFooter);
        }

        /// <summary>
        /// A heading above the content; pLarge makes it a title.
        /// </summary>
        public Label AddLabel(string pText, bool pLarge = true)
        {
            var label = new Label { Text = pText, AutoSize = true, Font = new Font(Font.FontFamily, pLarge ? 16F : 12F, FontStyle.Bold), Margin = new Padding(8) };
            _SearchPanel.Controls.Add(label);
            _SearchPanel.Controls.SetChildIndex(label, 0);
            return label;
        }
    }
}
