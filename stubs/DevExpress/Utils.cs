// Stand-in for DevExpress.Utils, DevExpress.Data, DevExpress.LookAndFeel, DevExpress.Export and DevExpress.Images: appearance, format and image settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        /// <summary>
        /// The WinForms alignment of these options.
        /// </summary>
        public ContentAlignment GetContentAlignment()
        {
            int column = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    /// <summary>
    /// How a part of a control is drawn; the stand-in controls read Font, colours and alignment and
    /// apply them again when Changed is raised.
    /// </summary>
    public class AppearanceObject
    {
        private Font _Font;
        private Color _ForeColor;
        private Color _BackColor;

        public event EventHandler Changed;

        public Font Font
        {
            get { return _Font; }
            set { _Font = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Color ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>
        /// Sets the font and colours that this appearance holds on a control.
        /// </summary>
        public void ApplyTo(Control pControl)
        {
            if (Font != null) pControl.Font = Font;
            if (!ForeColor.IsEmpty) pControl.ForeColor = ForeColor;
            if (!BackColor.IsEmpty) pControl.BackColor = BackColor;
        }
    }

    /// <summary>
    /// The appearance of an editor button, as the designer files create it.
    /// </summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>
    /// A key combination that activates a button.
    /// </summary>
    public class KeyShortcut
    {
        public Keys Key { get; }

        public KeyShortcut(Keys pKey)
        {
            Key = pKey;
        }
    }

    /// <summary>
    /// A value's display format: FormatString is a .NET format string.
    /// </summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string GetDisplayText(object pValue)
        {
            if (pValue == null || pValue == DBNull.Value) return "";
            var formattable = pValue as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(FormatString))
            {
                if (FormatString.Contains("{0")) return string.Format(FormatString, pValue);
                return formattable.ToString(FormatString, null);
            }
            return pValue.ToString();
        }
    }

    /// <summary>
    /// Tooltips for controls, shown by a WinForms ToolTip.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _ToolTip = new ToolTip();

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer pContainer)
        {
            pContainer?.Add(this);
        }

        public int AutoPopDelay
        {
            get { return _ToolTip.AutoPopDelay; }
            set { _ToolTip.AutoPopDelay = value; }
        }

        public int InitialDelay
        {
            get { return _ToolTip.InitialDelay; }
            set { _ToolTip.InitialDelay = value; }
        }

        public ToolTipType ToolTipType { get; set; }

        public void SetToolTip(Control pControl, string pText)
        {
            _ToolTip.SetToolTip(pControl, pText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _ToolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The serialized images of an ImageCollection as a designer resource holds them.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollectionImages : List<Image>
    {
        private readonly Dictionary<int, string> _Keys = new Dictionary<int, string>();

        public void SetKeyName(int pIndex, string pName)
        {
            _Keys[pIndex] = pName;
        }

        public string GetKeyName(int pIndex)
        {
            string name;
            return _Keys.TryGetValue(pIndex, out name) ? name : "";
        }
    }

    /// <summary>
    /// A list of images that buttons take by index.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
        }

        public ImageCollection(IContainer pContainer)
        {
            pContainer?.Add(this);
        }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        /// <summary>
        /// Inserts an image at pIndex; a missing image keeps its place as null.
        /// </summary>
        public void InsertGalleryImage(string pName, string pResourcePath, Image pImage, int pIndex)
        {
            if (pIndex < 0 || pIndex > Images.Count) pIndex = Images.Count;
            Images.Insert(pIndex, pImage);
            Images.SetKeyName(pIndex, pName);
        }

        public Image GetImage(int pIndex)
        {
            return pIndex >= 0 && pIndex < Images.Count ? Images[pIndex] : null;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Images
{
    /// <summary>
    /// The library's icon set. The icons are not shipped here: an image is read from a file of that
    /// relative path beside the program when there is one, otherwise there is none (null).
    /// </summary>
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        public Image GetImage(string pPath)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pPath);
            return File.Exists(file) ? Image.FromFile(file) : null;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; } = "";
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
}
