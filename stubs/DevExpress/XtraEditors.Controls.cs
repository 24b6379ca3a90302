// Stand-in for DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Mask: editor buttons, list items and mask settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, DropDown, Combo, Ellipsis, SpinUp, SpinDown, SpinRight, SpinLeft }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum FilterButtonShowMode { Default, SmartTag, Button }

    /// <summary>
    /// A button of a ButtonEdit and the editors built on it.
    /// </summary>
    public class EditorButton
    {
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
        public string ToolTip { get; set; } = "";
        public object Tag { get; set; }

        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines pKind)
        {
            Kind = pKind;
        }

        public EditorButton(ButtonPredefines pKind, string pCaption, int pWidth, bool pEnabled, bool pVisible, bool pIsLeft,
            ImageLocation pImageLocation, Image pImage, KeyShortcut pShortcut, AppearanceObject pAppearance, string pToolTip,
            object pTag, object pSuperTip, bool pEnableImageTransparency)
        {
            Kind = pKind;
            Caption = pCaption;
            Width = pWidth;
            Enabled = pEnabled;
            Visible = pVisible;
            IsLeft = pIsLeft;
            ImageLocation = pImageLocation;
            Image = pImage;
            Shortcut = pShortcut;
            Appearance = pAppearance ?? new AppearanceObject();
            ToolTip = pToolTip;
            Tag = pTag;
        }

        /// <summary>
        /// The text a plain button shows for this kind.
        /// </summary>
        public string GetText()
        {
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown: return "▼";
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Close:
                case ButtonPredefines.Clear:
                case ButtonPredefines.Delete: return "×";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Search: return "?";
                default: return "";
            }
        }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public EditorButton Button { get; }

        public ButtonPressedEventArgs(EditorButton pButton)
        {
            Button = pButton;
        }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// An item of a CheckedComboBoxEdit: a value, the text shown and whether it is checked.
    /// </summary>
    public class CheckedListBoxItem
    {
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }

        public CheckedListBoxItem(object pValue, string pDescription, CheckState pCheckState)
        {
            Value = pValue;
            Description = pDescription;
            CheckState = pCheckState;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Description) ? Convert.ToString(Value) : Description;
        }
    }

    /// <summary>
    /// An item of a RadioGroup: a value and the text shown.
    /// </summary>
    public class RadioGroupItem
    {
        public object Value { get; set; }
        public string Description { get; set; }

        public RadioGroupItem(object pValue, string pDescription)
        {
            Value = pValue;
            Description = pDescription;
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
