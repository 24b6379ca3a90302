// Stand-in for the maker's memdb.controls.button: a WinForms button with a caption and a shortcut key.
using System.Windows.Forms;

namespace memdb.controls
{
    public class button : Button
    {
        private string _Caption;

        /// <summary>
        /// The button's caption; setting it shows it as the button's text.
        /// </summary>
        public string Caption
        {
            get { return _Caption ?? Text; }
            set { _Caption = value; Text = value; }
        }

        /// <summary>
        /// The key that clicks the button while its form has KeyPreview on (see menuform and editform).
        /// </summary>
        public Keys ShortcutKey { get; set; }

        /// <summary>
        /// The name of the button's picture.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// How many button widths it takes in a button row.
        /// </summary>
        public int WidthCount { get; set; } = 1;

        /// <summary>
        /// The button takes its key once it has a window, and so is on its form however late the
        /// containers it sits in joined the form; one on a hidden panel, which gets no window,
        /// takes it as it joins its form.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            TakeKey();
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            TakeKey();
        }

        private void TakeKey()
        {
            Form form = FindForm();
            if (form != null)
            {
                form.KeyPreview = true;
                form.KeyDown -= OnFormKeyDown;
                form.KeyDown += OnFormKeyDown;
            }
        }

        /// <summary>
        /// A window the click opened has closed by the time the click returns; Mono (with no window
        /// manager to activate the form again) gives the keyboard focus back to no control, so the
        /// form's active control takes it again and the form's keys work on.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            Form form = FindForm();
            if (form != null && form.Visible && !form.ContainsFocus) form.ActiveControl?.Focus();
        }

        /// <summary>
        /// Whether the button itself is shown (Visible set on it), whatever its containers.
        /// </summary>
        private bool _Shown = true;

        protected override void SetVisibleCore(bool value)
        {
            _Shown = value;
            base.SetVisibleCore(value);
        }

        /// <summary>
        /// A button hidden on its own takes no key; one on a panel its form hid (editform's
        /// HideButtonPanel) still does.
        /// </summary>
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Handled && ShortcutKey != Keys.None && e.KeyData == ShortcutKey && Enabled && _Shown)
            {
                e.Handled = true;
                // PerformClick clicks only a button that can take the focus, which a hidden one cannot.
                if (CanSelect) PerformClick(); else OnClick(System.EventArgs.Empty);
            }
        }
    }
}
