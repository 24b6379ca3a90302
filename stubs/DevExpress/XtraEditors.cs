// Stand-in for DevExpress.XtraEditors and DevExpress.XtraEditors.Repository: editors on plain WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor, shared by the editor and the grid columns that use it.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public event EventHandler Click;

        internal void RaiseClick(object pSender)
        {
            Click?.Invoke(pSender, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>
        /// This is only stored: TextEdit does not enforce the mask on typing here, as DevExpress
        /// does. DateEdit reads EditMask only as a display format.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }

        /// <summary>
        /// The mask text; the same setting as Mask.EditMask.
        /// </summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool AcceptsTab { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    /// <summary>
    /// The item list of a combo box; Changed lets the editor that shows it follow it.
    /// </summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;

        /// <summary>
        /// Adds an item and gives its index.
        /// </summary>
        public new int Add(object pItem)
        {
            base.Add(pItem);
            return Count - 1;
        }

        public void AddRange(object[] pItems)
        {
            foreach (var item in pItems) Add(item);
        }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
    }

    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        public bool AllowThumbAnimation { get; set; } = true;
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        public bool ShowText { get; set; } = true;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public PictureSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemColorPickEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public List<RadioGroupItem> Items { get; } = new List<RadioGroupItem>();
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public List<CheckedListBoxItem> Items { get; } = new List<CheckedListBoxItem>();
        public string SeparatorChar { get; set; } = ",";
    }

    /// <summary>
    /// A lookup: the editor value is a ValueMember value of a DataSource row, shown by its DisplayMember.
    /// </summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";

        /// <summary>
        /// The DataSource row (a DataRowView for data tables) whose ValueMember equals pKeyValue, or null.
        /// </summary>
        public object GetRowByKeyValue(object pKeyValue)
        {
            var list = DataSource as IList ?? (DataSource as IListSource)?.GetList();
            if (list == null) return null;
            foreach (var row in list)
            {
                object value = GetMember(row, ValueMember);
                if (Equals(value, pKeyValue)) return row;
                if (value != null && pKeyValue != null && value != DBNull.Value && pKeyValue != DBNull.Value
                    && value.ToString() == pKeyValue.ToString()) return row;
            }
            return null;
        }

        /// <summary>
        /// The DisplayMember text of the row with pKeyValue, or the value itself when no row has it.
        /// </summary>
        public string GetDisplayText(object pKeyValue)
        {
            var row = GetRowByKeyValue(pKeyValue);
            if (row == null) return pKeyValue == null || pKeyValue == DBNull.Value ? "" : pKeyValue.ToString();
            return Convert.ToString(GetMember(row, DisplayMember));
        }

        internal static object GetMember(object pRow, string pMember)
        {
            if (pRow == null || string.IsNullOrEmpty(pMember)) return pRow;
            var property = TypeDescriptor.GetProperties(pRow).Find(pMember, true);
            return property?.GetValue(pRow);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>
        /// The view that describes the drop-down's columns.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; } = new DevExpress.XtraGrid.Views.Grid.GridView();
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Repository;

    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    /// <summary>
    /// A text box with an EditValue and editor settings (Properties).
    /// </summary>
    public class TextEdit : TextBox, ISupportInitialize
    {
        private readonly RepositoryItemTextEdit _Properties;

        public event EventHandler EditValueChanged;

        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        protected TextEdit(RepositoryItemTextEdit pProperties)
        {
            _Properties = pProperties;
            _Properties.Appearance.Changed += (sender, e) => _Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemTextEdit Properties { get { return _Properties; } }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// The edited value: the text, or null when the text is empty.
        /// </summary>
        public virtual object EditValue
        {
            // This gives back the text as a string, so a number set here reads back as its display
            // text. DevExpress keeps the object that was set.
            get { return Text.Length == 0 ? null : Text; }
            set { Text = value == null || value == DBNull.Value ? "" : Properties.DisplayFormat.GetDisplayText(value); }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Properties are read once, when the control is created, and ReadOnly is only ever
            // turned on. Later changes to Properties are not followed here, while DevExpress
            // applies them to the editor at once.
            if (Properties.PasswordChar != '\0') PasswordChar = Properties.PasswordChar;
            if (Properties.UseSystemPasswordChar) UseSystemPasswordChar = true;
            if (Properties.ReadOnly) ReadOnly = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            AcceptsTab = Properties.AcceptsTab;
        }
    }

    /// <summary>
    /// A text box with buttons (Properties.Buttons) at its right that raise ButtonClick.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private bool _ButtonsCreated;

        public event ButtonPressedEventHandler ButtonClick;

        public ButtonEdit() : this(new RepositoryItemButtonEdit())
        {
        }

        protected ButtonEdit(RepositoryItemButtonEdit pProperties) : base(pProperties)
        {
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
            if (_ButtonsCreated) return;
            _ButtonsCreated = true;
            foreach (var editorButton in Properties.Buttons.Where(b => b.Visible).Reverse())
            {
                var button = new Button
                {
                    Text = editorButton.GetText(),
                    Image = editorButton.Image,
                    Enabled = editorButton.Enabled,
                    Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Width = editorButton.Width > 0 ? editorButton.Width : 24,
                    Cursor = Cursors.Default,
                    TabStop = false,
                    Tag = editorButton,
                };
                button.Click += (sender, e) => OnButtonClick(editorButton);
                Controls.Add(button);
            }
        }

        protected virtual void OnButtonClick(EditorButton pButton)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(pButton));
        }
    }

    /// <summary>
    /// A colour editor: shows the colour and picks another with a ColorDialog from its button.
    /// </summary>
    public class ColorPickEdit : ButtonEdit
    {
        private Color _Color = Color.Empty;

        public ColorPickEdit() : base(new RepositoryItemColorPickEdit())
        {
            ReadOnly = true;
        }

        public new RepositoryItemColorPickEdit Properties { get { return (RepositoryItemColorPickEdit)base.Properties; } }

        public Color Color
        {
            get { return _Color; }
            set
            {
                _Color = value;
                BackColor = value.IsEmpty ? SystemColors.Window : Color.FromArgb(255, value);
                ForeColor = value.GetBrightness() < 0.5f ? Color.White : Color.Black;
                Text = value.IsEmpty ? "" : value.IsNamedColor ? value.Name : string.Format("{0}, {1}, {2}", value.R, value.G, value.B);
            }
        }

        public override object EditValue
        {
            get { return Color; }
            set { Color = value is Color ? (Color)value : value is int ? Color.FromArgb((int)value) : Color.Empty; }
        }

        protected override void OnCreateControl()
        {
            if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            base.OnCreateControl();
        }

        protected override void OnButtonClick(EditorButton pButton)
        {
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) Color = dialog.Color;
            }
            base.OnButtonClick(pButton);
        }
    }

    /// <summary>
    /// A combo box; its items are Properties.Items.
    /// </summary>
    public class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        public event EventHandler EditValueChanged;

        public ComboBoxEdit()
        {
            Properties.Items.Changed += (sender, e) => ReloadItems();
            Properties.Appearance.Changed += (sender, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public object EditValue
        {
            get { return SelectedItem ?? (Text.Length == 0 ? null : Text); }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index < 0 && value != null)
                {
                    for (int i = 0; i < Items.Count && index < 0; i++)
                        if (Convert.ToString(Items[i]) == value.ToString()) index = i;
                }
                SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) Text = value == null ? "" : value.ToString();
            }
        }

        private void ReloadItems()
        {
            object selected = SelectedItem;
            BeginUpdate();
            Items.Clear();
            foreach (var item in Properties.Items) Items.Add(item);
            EndUpdate();
            if (selected != null && Items.Contains(selected)) SelectedItem = selected;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Properties.TextEditStyle != TextEditStyles.Standard) DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A text box whose drop-down button shows a checked list; EditValue is the checked values joined by ", ".
    /// </summary>
    public class CheckedComboBoxEdit : ButtonEdit
    {
        private readonly CheckedListBox _List = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        private readonly ToolStripDropDown _DropDown = new ToolStripDropDown { Padding = Padding.Empty };

        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit())
        {
            ReadOnly = true;
            _DropDown.Items.Add(new ToolStripControlHost(_List) { Padding = Padding.Empty, AutoSize = false });
            _List.ItemCheck += (sender, e) => BeginInvoke(new Action(ReadChecks));
        }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        public override object EditValue
        {
            get { return string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value))); }
            set
            {
                var values = Convert.ToString(value).Split(Properties.SeparatorChar[0]).Select(v => v.Trim()).ToList();
                foreach (var item in Properties.Items) item.CheckState = values.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
                ShowChecks();
            }
        }

        protected override void OnCreateControl()
        {
            if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            base.OnCreateControl();
            ShowChecks();
        }

        private void ShowChecks()
        {
            Text = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        }

        private void ReadChecks()
        {
            for (int i = 0; i < _List.Items.Count; i++)
                ((CheckedListBoxItem)_List.Items[i]).CheckState = _List.GetItemCheckState(i);
            ShowChecks();
        }

        protected override void OnButtonClick(EditorButton pButton)
        {
            _List.Items.Clear();
            foreach (var item in Properties.Items) _List.Items.Add(item, item.CheckState);
            var host = (ToolStripControlHost)_DropDown.Items[0];
            host.Size = new Size(Width, Math.Min(300, Math.Max(1, _List.Items.Count) * _List.ItemHeight + 8));
            _DropDown.Show(this, new Point(0, Height));
            base.OnButtonClick(pButton);
        }
    }

    /// <summary>
    /// A date editor on the DateTimePicker.
    /// </summary>
    public class DateEdit : DateTimePicker, ISupportInitialize
    {
        public event EventHandler EditValueChanged;
        public event EventHandler DateTimeChanged;

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        // A date editor has its drop-down button from the start (Properties.Buttons[0]).
        public DateEdit() { Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value; }
        }

        public object EditValue
        {
            get { return Value; }
            // Null and DBNull leave the shown date as it was, and the getter never gives null. In
            // DevExpress, null clears the editor and EditValue reads back null.
            set { if (value != null && value != DBNull.Value) DateTime = Convert.ToDateTime(value); }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            string format = !string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? Properties.DisplayFormat.FormatString : Properties.EditMask;
            if (!string.IsNullOrEmpty(format))
            {
                Format = DateTimePickerFormat.Custom;
                CustomFormat = format;
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            DateTimeChanged?.Invoke(this, EventArgs.Empty);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DefaultBoolean ShowFocusRectangle { get; set; } = DefaultBoolean.Default;

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode _AutoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// This is only stored, so tags in Text are drawn as plain characters. DevExpress renders
        /// them as formatting when this is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        /// <summary>
        /// None keeps the size set; Vertical keeps the width and grows the height to the wrapped text.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _AutoSizeMode; }
            set { _AutoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            if (_AutoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            Height = TextRenderer.MeasureText(Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.TextOptions.Trimming == Trimming.Default && Appearance.TextOptions.HAlignment == HorzAlignment.Default)
            {
                base.OnPaint(e);
                return;
            }
            var flags = TextFormatFlags.WordBreak;
            if (Appearance.TextOptions.Trimming == Trimming.EllipsisWord) flags |= TextFormatFlags.WordEllipsis;
            if (Appearance.TextOptions.Trimming == Trimming.EllipsisCharacter) flags |= TextFormatFlags.EndEllipsis;
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// One side of a SplitContainerControl, with an optional caption.
    /// </summary>
    public class SplitGroupPanel : Panel
    {
        private readonly Label _Caption = new Label { Dock = DockStyle.Top, Height = 24, Visible = false, TextAlign = ContentAlignment.MiddleLeft };
        private bool _ShowCaption;

        public SplitGroupPanel()
        {
            Dock = DockStyle.Fill;
            Controls.Add(_Caption);
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
            AppearanceCaption.Changed += (sender, e) => AppearanceCaption.ApplyTo(_Caption);
        }

        /// <summary>
        /// The caption stays last, so it docks first and the content lays out below it.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _Caption) _Caption.SendToBack();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public int MinSize { get; set; } = 10;

        public bool ShowCaption
        {
            get { return _ShowCaption; }
            set { _ShowCaption = value; _Caption.Visible = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _Caption.Text = value; }
        }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    /// <summary>
    /// Two panels (Panel1, Panel2) on a WinForms SplitContainer; Horizontal puts them side by side.
    /// </summary>
    public class SplitContainerControl : UserControl, ISupportInitialize
    {
        private readonly SplitContainer _Split = new SplitContainer { Dock = DockStyle.Fill };
        private int _SplitterPosition = 100;

        public SplitContainerControl()
        {
            _Split.Panel1.Controls.Add(Panel1);
            _Split.Panel2.Controls.Add(Panel2);
            Controls.Add(_Split);
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool Horizontal
        {
            get { return _Split.Orientation == Orientation.Vertical; }
            set { _Split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplySplitter(); }
        }

        public bool IsSplitterFixed
        {
            get { return _Split.IsSplitterFixed; }
            set { _Split.IsSplitterFixed = value; }
        }

        /// <summary>
        /// The size of Panel1; kept and applied again when the control is resized.
        /// </summary>
        public int SplitterPosition
        {
            get { return _SplitterPosition; }
            set { _SplitterPosition = value; ApplySplitter(); }
        }

        private void ApplySplitter()
        {
            int size = Horizontal ? _Split.Width : _Split.Height;
            if (size <= 0) return;
            _Split.Panel1MinSize = Math.Min(Panel1.MinSize, size / 2);
            _Split.Panel2MinSize = Math.Min(Panel2.MinSize, size / 2);
            int position = Math.Max(_Split.Panel1MinSize, Math.Min(_SplitterPosition, size - _Split.Panel2MinSize - _Split.SplitterWidth));
            if (position > 0 && position != _Split.SplitterDistance) _Split.SplitterDistance = position;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            ApplySplitter();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
    }

    public class CheckEdit : CheckBox, ISupportInitialize
    {
        public event EventHandler EditValueChanged;

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SpinEdit : NumericUpDown
    {
        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();

        public object EditValue
        {
            get { return Value; }
            // This clamps to the NumericUpDown Minimum and Maximum (0 and 100 unless set).
            // Properties.MinValue and MaxValue are not applied, whereas DevExpress limits the
            // value by them.
            set { Value = value == null || value == DBNull.Value ? 0 : Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }
    }

    /// <summary>
    /// A picture box whose context menu loads an image from a file or deletes it.
    /// </summary>
    public class PictureEdit : PictureBox, ISupportInitialize
    {
        public event EventHandler EditValueChanged;

        public PictureEdit()
        {
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add("載入...", null, (sender, e) => LoadImage());
            ContextMenuStrip.Items.Add("刪除", null, (sender, e) => Image = null);
        }

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        public object EditValue
        {
            get { return Image; }
            set { Image = value as Image; }
        }

        private void LoadImage()
        {
            if (Properties.ReadOnly) return;
            using (var dialog = new OpenFileDialog { Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff|All Files|*.*" })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Image = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName)));
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze: SizeMode = PictureBoxSizeMode.Zoom; break;
                default: SizeMode = PictureBoxSizeMode.Normal; break;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Radio buttons for Properties.Items, laid out in a row; EditValue is the checked item's value.
    /// </summary>
    public class RadioGroup : Panel, ISupportInitialize
    {
        private int _SelectedIndex = -1;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                if (_SelectedIndex == value) return;
                _SelectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private object _PendingValue;

        /// <summary>
        /// A value set before its item is added (as designer code does) is applied once the items are there.
        /// </summary>
        public object EditValue
        {
            get { return _SelectedIndex >= 0 && _SelectedIndex < Properties.Items.Count ? Properties.Items[_SelectedIndex].Value : _PendingValue; }
            set
            {
                int index = Properties.Items.FindIndex(i => Equals(i.Value, value));
                _PendingValue = index < 0 ? value : null;
                SelectedIndex = index;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_PendingValue != null) EditValue = _PendingValue;
            Properties.Appearance.ApplyTo(this);
            if (Properties.BorderStyle != BorderStyles.NoBorder) BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Clear();
            int count = Math.Max(1, Properties.Items.Count);
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var radio = new RadioButton
                {
                    Text = Properties.Items[i].Description,
                    Checked = i == _SelectedIndex,
                    AutoSize = false,
                    TabStop = Properties.AllowFocused,
                    Bounds = new Rectangle(i * ClientSize.Width / count, 0, ClientSize.Width / count, ClientSize.Height),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
                };
                radio.CheckedChanged += (sender, e) => { if (radio.Checked) SelectedIndex = index; };
                Controls.Add(radio);
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (_PendingValue != null) EditValue = _PendingValue;
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A lookup combo box: shows DisplayMember of Properties.DataSource, EditValue is the ValueMember.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        public event EventHandler EditValueChanged;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        public object EditValue
        {
            get { Bind(); return SelectedValue; }
            set { Bind(); SelectedValue = value ?? DBNull.Value; }
        }

        private void Bind()
        {
            if (DataSource == Properties.DataSource || Properties.DataSource == null) return;
            DisplayMember = Properties.DisplayMember;
            ValueMember = Properties.ValueMember;
            DataSource = Properties.DataSource;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Bind();
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A button of a DataNavigator; Tag tells the buttons apart.
    /// </summary>
    public class NavigatorButtonBase
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string Hint { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
    }

    public class NavigatorCustomButton : NavigatorButtonBase
    {
        public int Index { get; set; }

        public NavigatorCustomButton(int pIndex, int pImageIndex, bool pEnabled, bool pVisible, string pHint, object pTag)
        {
            Index = pIndex;
            ImageIndex = pImageIndex;
            Enabled = pEnabled;
            Visible = pVisible;
            Hint = pHint;
            Tag = pTag;
        }
    }

    public class NavigatorButtons
    {
        public NavigatorButtonBase First { get; } = new NavigatorButtonBase { Tag = "first" };
        public NavigatorButtonBase PrevPage { get; } = new NavigatorButtonBase { Tag = "prevpage" };
        public NavigatorButtonBase Prev { get; } = new NavigatorButtonBase { Tag = "prev" };
        public NavigatorButtonBase Next { get; } = new NavigatorButtonBase { Tag = "next" };
        public NavigatorButtonBase NextPage { get; } = new NavigatorButtonBase { Tag = "nextpage" };
        public NavigatorButtonBase Last { get; } = new NavigatorButtonBase { Tag = "last" };
        public NavigatorButtonBase Append { get; } = new NavigatorButtonBase { Tag = "append" };
        public NavigatorButtonBase Remove { get; } = new NavigatorButtonBase { Tag = "remove" };
        public NavigatorButtonBase EndEdit { get; } = new NavigatorButtonBase { Tag = "endedit" };
        public NavigatorButtonBase CancelEdit { get; } = new NavigatorButtonBase { Tag = "canceledit" };

        /// <summary>
        /// The images the buttons take by ImageIndex (an ImageCollection or an ImageList).
        /// </summary>
        public object ImageList { get; set; }

        internal IEnumerable<NavigatorButtonBase> All()
        {
            return new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, EndEdit, CancelEdit };
        }
    }

    public class NavigatorCustomButtons : List<NavigatorCustomButton>
    {
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonBase Button { get; }
        public bool Handled { get; set; }

        public NavigatorButtonClickEventArgs(NavigatorButtonBase pButton)
        {
            Button = pButton;
        }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>
    /// A row of navigator buttons with a text (TextStringFormat) between them; ButtonClick tells which was pressed.
    /// </summary>
    public class DataNavigator : Control
    {
        private readonly FlowLayoutPanel _Before = new FlowLayoutPanel { Dock = DockStyle.Left, AutoSize = true, WrapContents = false };
        private readonly FlowLayoutPanel _After = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false };
        private readonly Label _Text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private string _TextStringFormat = "";

        public event NavigatorButtonClickEventHandler ButtonClick;

        public DataNavigator()
        {
            Controls.Add(_Text);
            Controls.Add(_Before);
            Controls.Add(_After);
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public NavigatorCustomButtons CustomButtons { get; } = new NavigatorCustomButtons();
        public NavigatorButtonsTextLocation TextLocation { get; set; } = NavigatorButtonsTextLocation.End;

        public string TextStringFormat
        {
            get { return _TextStringFormat; }
            set { _TextStringFormat = value; _Text.Text = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var buttons = Buttons.All().Concat(CustomButtons).Where(b => b.Visible).ToList();
            int half = TextLocation == NavigatorButtonsTextLocation.Center ? (buttons.Count + 1) / 2 : TextLocation == NavigatorButtonsTextLocation.Begin ? 0 : buttons.Count;
            for (int i = 0; i < buttons.Count; i++)
            {
                var navigatorButton = buttons[i];
                var image = GetImage(navigatorButton.ImageIndex);
                var button = new Button
                {
                    Image = image,
                    Text = image == null ? Convert.ToString(navigatorButton.Tag) : "",
                    Enabled = navigatorButton.Enabled,
                    AutoSize = true,
                    Height = Math.Max(24, ClientSize.Height - 6),
                };
                button.Click += (sender, e) => ButtonClick?.Invoke(this, new NavigatorButtonClickEventArgs(navigatorButton));
                (i < half ? _Before : _After).Controls.Add(button);
            }
        }

        private Image GetImage(int pIndex)
        {
            var collection = Buttons.ImageList as ImageCollection;
            if (collection != null) return collection.GetImage(pIndex);
            var list = Buttons.ImageList as ImageList;
            return list != null && pIndex >= 0 && pIndex < list.Images.Count ? list.Images[pIndex] : null;
        }
    }
}
