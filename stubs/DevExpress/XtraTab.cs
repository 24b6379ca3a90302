// Stand-in for DevExpress.XtraTab: tab pages on the WinForms TabControl.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A tab page; PageVisible false takes it off its XtraTabControl until it is set again.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        private bool _PageVisible = true;

        internal XtraTabControl Owner;

        /// <summary>
        /// Stored here but never drawn, while DevExpress paints page headers with these settings.
        /// </summary>
        public PageAppearance Appearance { get; } = new PageAppearance();

        public bool PageVisible
        {
            get { return _PageVisible; }
            set { _PageVisible = value; Owner?.ShowPages(); }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly List<XtraTabPage> _Pages = new List<XtraTabPage>();
        private bool _Showing;

        public XtraTabControl()
        {
            Appearance.Changed += (sender, e) => { if (Appearance.Font != null) Font = Appearance.Font; };
        }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public DefaultBoolean ShowHeaderFocus { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as XtraTabPage;
            if (page == null || _Showing) return;
            page.Owner = this;
            if (!_Pages.Contains(page)) _Pages.Add(page);
            if (!page.PageVisible) ShowPages();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            var page = e.Control as XtraTabPage;
            if (page != null && !_Showing && page.PageVisible) { _Pages.Remove(page); page.Owner = null; }
        }

        /// <summary>
        /// Shows the pages whose PageVisible is set, in the order they were added.
        /// </summary>
        internal void ShowPages()
        {
            _Showing = true;
            int index = 0;
            foreach (var page in _Pages)
            {
                bool shown = TabPages.Contains(page);
                if (page.PageVisible && !shown) TabPages.Insert(index, page);
                else if (!page.PageVisible && shown) TabPages.Remove(page);
                if (page.PageVisible) index++;
            }
            _Showing = false;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
