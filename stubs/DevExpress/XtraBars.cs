// Stand-in for DevExpress.XtraBars.Docking: dock panels as plain panels docked on their form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// The client area of a DockPanel.
    /// </summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>
    /// A panel with a caption, docked to a side of its parent (Dock). A panel holding other dock
    /// panels with Tabbed set shows one of them at a time (ActiveChild), chosen by buttons under it;
    /// a hidden one (Hide, Visibility) has no button.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly Label _Caption = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        private readonly FlowLayoutPanel _Tabs = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Visible = false };
        private DockingStyle _Dock = DockingStyle.Float;
        private DockPanel _ActiveChild;
        private bool _Tabbed;
        private DockVisibility _Visibility = DockVisibility.Visible;

        public event EventHandler DockChanged;

        public DockPanel()
        {
            Controls.Add(_Caption);
            Controls.Add(_Tabs);
            _Caption.Click += (sender, e) => OnClick(e);
        }

        public Guid ID { get; set; }
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _Caption.Text = value; (Parent as DockPanel)?.LayoutChildren(); }
        }

        public new DockingStyle Dock
        {
            get { return _Dock; }
            set
            {
                _Dock = value;
                base.Dock = ToDockStyle(value);
                DockChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hidden hides the panel; AutoHide leaves it to the AutoHideContainer that holds it.
        /// </summary>
        public DockVisibility Visibility
        {
            get { return _Visibility; }
            set
            {
                _Visibility = value;
                if (value == DockVisibility.Hidden) Visible = false;
                else if (value == DockVisibility.Visible) Visible = true;
                (Parent as DockPanel)?.LayoutChildren();
            }
        }

        public new void Hide()
        {
            Visibility = DockVisibility.Hidden;
        }

        public bool Tabbed
        {
            get { return _Tabbed; }
            set { _Tabbed = value; LayoutChildren(); }
        }

        public DockPanel ActiveChild
        {
            get { return _ActiveChild; }
            set { _ActiveChild = value; LayoutChildren(); }
        }

        private IEnumerable<DockPanel> ChildPanels()
        {
            return Controls.OfType<DockPanel>();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockPanel)
            {
                _Caption.Visible = false;
                LayoutChildren();
            }
            else if (e.Control is ControlContainer)
            {
                e.Control.BringToFront();
            }
        }

        private void LayoutChildren()
        {
            var children = ChildPanels().ToList();
            if (children.Count == 0) return;
            _Tabs.Visible = _Tabbed;
            _Tabs.Controls.Clear();
            if (!_Tabbed) return;
            var shown = children.Where(p => p._Visibility != DockVisibility.Hidden).ToList();
            if (_ActiveChild == null || !shown.Contains(_ActiveChild)) _ActiveChild = shown.FirstOrDefault();
            foreach (var child in children.AsEnumerable().Reverse())
            {
                var panel = child;
                panel.Dock = DockingStyle.Fill;
                panel.Visible = panel == _ActiveChild;
                if (!shown.Contains(panel)) continue;
                var button = new Button { Text = panel.Text, AutoSize = true, FlatStyle = panel == _ActiveChild ? FlatStyle.Standard : FlatStyle.Flat };
                button.Click += (sender, e) => ActiveChild = panel;
                _Tabs.Controls.Add(button);
            }
            _ActiveChild?.BringToFront();
        }

        /// <summary>
        /// Side by side (not tabbed) child panels: the first one fills what the others leave.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            var children = ChildPanels().ToList();
            if (!_Tabbed && children.Count > 1 && children[0].Dock != DockingStyle.Fill) children[0].Dock = DockingStyle.Fill;
            base.OnLayout(levent);
        }

        internal static DockStyle ToDockStyle(DockingStyle pStyle)
        {
            switch (pStyle)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                case DockingStyle.Right: return DockStyle.Right;
                case DockingStyle.Fill: return DockStyle.Fill;
                // Float maps to DockStyle.None, so the panel stays undocked on its parent.
                // DevExpress instead shows a floating panel in a window of its own.
                default: return DockStyle.None;
            }
        }
    }

    /// <summary>
    /// A narrow strip at a side of the form holding auto-hidden dock panels: a button per panel
    /// shows the panel beside the strip, or hides it again.
    /// </summary>
    public class AutoHideContainer : Panel
    {
        private readonly FlowLayoutPanel _Buttons = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 20, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private DockPanel _Shown;

        public AutoHideContainer()
        {
            Controls.Add(_Buttons);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var panel = e.Control as DockPanel;
            if (panel == null) return;
            panel.Visible = false;
            var button = new Button { Text = panel.Text, Width = 20, Height = 120, Margin = Padding.Empty };
            panel.TextChanged += (sender, args) => button.Text = panel.Text;
            button.Paint += (sender, args) =>
            {
                args.Graphics.Clear(button.BackColor);
                ControlPaint.DrawBorder(args.Graphics, button.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                using (var format = new StringFormat(StringFormatFlags.DirectionVertical) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    args.Graphics.DrawString(panel.Text, button.Font, SystemBrushes.ControlText, button.ClientRectangle, format);
            };
            button.Click += (sender, args) => Toggle(panel);
            _Buttons.Controls.Add(button);
        }

        private void Toggle(DockPanel pPanel)
        {
            if (_Shown != null) _Shown.Visible = false;
            _Shown = _Shown == pPanel ? null : pPanel;
            if (_Shown != null)
            {
                int width = Math.Max(_Shown.OriginalSize.Width, 150);
                _Shown.Dock = DockingStyle.Fill;
                _Shown.Visible = true;
                _Shown.BringToFront();
                Width = _Buttons.Width + width;
            }
            else
            {
                Width = _Buttons.Width;
            }
        }
    }

    public class DockingOptions
    {
        /// <summary>
        /// This is only stored, and panels here have no close button. DevExpress shows a close
        /// button on the panel caption when this is true.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;
    }

    public class AutoHideContainerCollection : List<AutoHideContainer>
    {
    }

    public class DockPanelCollection : List<DockPanel>
    {
    }

    /// <summary>
    /// Keeps the dock panels of a form; their layout (visibility, dock side and size) is saved to and
    /// restored from a stream or the registry as XML.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
        }

        public DockManager(IContainer pContainer)
        {
            pContainer?.Add(this);
        }

        public DockManager(ContainerControl pForm)
        {
            Form = pForm;
        }

        public ContainerControl Form { get; set; }
        public AutoHideContainerCollection AutoHideContainers { get; } = new AutoHideContainerCollection();
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public DockingOptions DockingOptions { get; } = new DockingOptions();

        /// <summary>
        /// Every dock panel on the form, nested ones included.
        /// </summary>
        public IEnumerable<DockPanel> Panels
        {
            get { return Form == null ? Enumerable.Empty<DockPanel>() : AllPanels(Form); }
        }

        private static IEnumerable<DockPanel> AllPanels(Control pParent)
        {
            foreach (Control control in pParent.Controls)
            {
                if (control is DockPanel) yield return (DockPanel)control;
                foreach (var panel in AllPanels(control)) yield return panel;
            }
        }

        public void SaveLayoutToStream(Stream pStream)
        {
            var xml = new XElement("DockLayout", Panels.Where(p => !string.IsNullOrEmpty(p.Name)).Select(p => new XElement("Panel",
                new XAttribute("Name", p.Name),
                new XAttribute("Visibility", p.Visibility),
                new XAttribute("Visible", p.Visible),
                new XAttribute("Dock", p.Dock),
                new XAttribute("Width", p.Width),
                new XAttribute("Height", p.Height))));
            xml.Save(pStream);
        }

        public void RestoreLayoutFromStream(Stream pStream)
        {
            ApplyLayout(XElement.Load(pStream));
        }

        public void SaveLayoutToRegistry(string pPath)
        {
            using (var stream = new MemoryStream())
            {
                SaveLayoutToStream(stream);
                stream.Position = 0;
                // The reader drops the stream's byte-order mark, which XElement.Parse refuses.
                using (var key = Registry.CurrentUser.CreateSubKey(pPath))
                    key?.SetValue("Layout", new StreamReader(stream).ReadToEnd());
            }
        }

        /// <summary>
        /// Restores a layout saved with SaveLayoutToRegistry; nothing happens when none was saved.
        /// </summary>
        public void RestoreLayoutFromRegistry(string pPath)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(pPath))
            {
                var text = key?.GetValue("Layout") as string;
                if (!string.IsNullOrEmpty(text)) ApplyLayout(XElement.Parse(text));
            }
        }

        private void ApplyLayout(XElement pLayout)
        {
            var panels = Panels.ToList();
            foreach (var element in pLayout.Elements("Panel"))
            {
                var panel = panels.FirstOrDefault(p => p.Name == (string)element.Attribute("Name"));
                if (panel == null) continue;
                DockingStyle dock;
                if (Enum.TryParse((string)element.Attribute("Dock"), out dock) && panel.Parent is Form) panel.Dock = dock;
                if (panel.Dock != DockingStyle.Fill) panel.Size = new Size((int)element.Attribute("Width"), (int)element.Attribute("Height"));
                if (!(panel.Parent is AutoHideContainer) && panel.Visibility != DockVisibility.Hidden) panel.Visible = (bool)element.Attribute("Visible");
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
