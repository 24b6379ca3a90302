// Stand-in for DevExpress.XtraVerticalGrid: a property grid on the WinForms PropertyGrid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>
    /// A row of the property grid: one property of the selected object.
    /// </summary>
    public class BaseRow
    {
        public GridItem Item { get; }

        public BaseRow(GridItem pItem)
        {
            Item = pItem;
        }

        public string Caption { get { return Item?.Label ?? ""; } }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    using DevExpress.XtraVerticalGrid.Rows;

    public class RowEventArgs : EventArgs
    {
        public BaseRow Row { get; }

        public RowEventArgs(BaseRow pRow)
        {
            Row = pRow;
        }
    }

    public class CellValueChangedEventArgs : RowEventArgs
    {
        public object Value { get; }
        public int RecordIndex { get; }

        public CellValueChangedEventArgs(BaseRow pRow, int pRecordIndex, object pValue) : base(pRow)
        {
            RecordIndex = pRecordIndex;
            Value = pValue;
        }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowChangedEventArgs : RowEventArgs
    {
        public RowChangedEventArgs(BaseRow pRow) : base(pRow) { }
    }

    public delegate void RowChangedEventHandler(object sender, RowChangedEventArgs e);

    public class RowChangingEventArgs : RowEventArgs
    {
        public bool CanChange { get; set; } = true;

        public RowChangingEventArgs(BaseRow pRow) : base(pRow) { }
    }

    public delegate void RowChangingEventHandler(object sender, RowChangingEventArgs e);

    public class GetCustomRowCellEditEventArgs : RowEventArgs
    {
        public int RecordIndex { get; }
        public RepositoryItem RepositoryItem { get; set; }

        public GetCustomRowCellEditEventArgs(BaseRow pRow, int pRecordIndex, RepositoryItem pItem) : base(pRow)
        {
            RecordIndex = pRecordIndex;
            RepositoryItem = pItem;
        }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);

    public class RecordIndexEventArgs : EventArgs
    {
        public int RecordIndex { get; }

        public RecordIndexEventArgs(int pRecordIndex)
        {
            RecordIndex = pRecordIndex;
        }
    }

    public delegate void RecordIndexEventHandler(object sender, RecordIndexEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.XtraVerticalGrid.Events;
    using DevExpress.XtraVerticalGrid.Rows;

    public enum PropertySort { NoSort, Alphabetical, Categorized, CategorizedAlphabetical }

    public class PGridAppearances
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject DisabledRow { get; } = new AppearanceObject();
        public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRow { get; } = new AppearanceObject();
        public AppearanceObject PressedRow { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
    }

    public class PGridOptionsBehavior
    {
        internal PropertyGrid Grid;
        private PropertySort _PropertySort = PropertySort.Categorized;

        /// <summary>
        /// Only stored here, since the WinForms grid reads none of these, while DevExpress applies
        /// them to resizing and editors.
        /// </summary>
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeHeaderPanel { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
        public bool UseDefaultEditorsCollection { get; set; } = true;

        public PropertySort PropertySort
        {
            get { return _PropertySort; }
            set
            {
                _PropertySort = value;
                Grid.PropertySort = value == PropertySort.NoSort ? System.Windows.Forms.PropertySort.NoSort
                    : value == PropertySort.Alphabetical ? System.Windows.Forms.PropertySort.Alphabetical
                    : System.Windows.Forms.PropertySort.CategorizedAlphabetical;
            }
        }
    }

    public class PGridOptionsView
    {
        public bool ShowButtons { get; set; } = true;
        public int MinRowAutoHeight { get; set; }
    }

    /// <summary>
    /// Edits the SelectedObject's properties; each value type is edited by the WinForms editor for it.
    /// FocusedRow is the selected property.
    /// </summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowChangedEventHandler RowChanged;
        public event RowChangingEventHandler RowChanging;
        /// <summary>
        /// Nothing in this stub raises these three events, while DevExpress raises
        /// CustomRecordCellEdit to choose each cell's editor.
        /// </summary>
        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;
        public event GetCustomRowCellEditEventHandler CustomRecordCellEditForEditing;
        public event RecordIndexEventHandler InitNewRecord;

        public PropertyGridControl()
        {
            OptionsBehavior.Grid = this;
            Appearance.Category.Changed += (sender, e) => { if (Appearance.Category.Font != null) Font = Appearance.Category.Font; };
        }

        public PGridAppearances Appearance { get; } = new PGridAppearances();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        /// <summary>
        /// Rows are always generated in this stub, whatever this is set to, unlike DevExpress,
        /// where false stops rows from being created.
        /// </summary>
        public bool AutoGenerateRows { get; set; } = true;
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        /// <summary>
        /// The editor settings per value type; the WinForms grid edits each type with its own editor.
        /// </summary>
        public Dictionary<Type, RepositoryItem> DefaultEditors { get; } = new Dictionary<Type, RepositoryItem>();

        public BaseRow FocusedRow
        {
            // Each read makes a new BaseRow, so two reads never give the same object, while
            // DevExpress returns the row itself.
            get { return SelectedGridItem == null ? null : new BaseRow(SelectedGridItem); }
        }

        public PropertyDescriptor GetPropertyDescriptor(BaseRow pRow)
        {
            return pRow?.Item?.PropertyDescriptor;
        }

        public object GetCellValue(BaseRow pRow, int pRecordIndex)
        {
            return pRow?.Item?.Value;
        }

        /// <summary>
        /// The WinForms grid writes each value when its edit ends; these keep the calls of the callers.
        /// </summary>
        public void CloseEditor() { }
        public void UpdateFocusedRecord() { }

        public void UpdateData()
        {
            Refresh();
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            base.OnPropertyValueChanged(e);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(new BaseRow(e.ChangedItem), 0, e.ChangedItem?.Value));
        }

        protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e)
        {
            RowChanging?.Invoke(this, new RowChangingEventArgs(e.OldSelection == null ? null : new BaseRow(e.OldSelection)));
            base.OnSelectedGridItemChanged(e);
            RowChanged?.Invoke(this, new RowChangedEventArgs(e.NewSelection == null ? null : new BaseRow(e.NewSelection)));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PropertyDescriptionAppearances
    {
        public AppearanceObject Caption { get; } = new AppearanceObject();
        public AppearanceObject Description { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Shows the name and description of the property focused in its PropertyGrid.
    /// </summary>
    public class PropertyDescriptionControl : Panel
    {
        private readonly Label _Caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24 };
        private readonly Label _Description = new Label { Dock = DockStyle.Fill, AutoSize = false };
        private PropertyGridControl _PropertyGrid;

        public PropertyDescriptionControl()
        {
            Controls.Add(_Description);
            Controls.Add(_Caption);
            Appearance.Caption.Changed += (sender, e) => { Appearance.Caption.ApplyTo(_Caption); _Caption.Height = _Caption.Font.Height + 6; };
            Appearance.Description.Changed += (sender, e) => Appearance.Description.ApplyTo(_Description);
        }

        public PropertyDescriptionAppearances Appearance { get; } = new PropertyDescriptionAppearances();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public PropertyGridControl PropertyGrid
        {
            get { return _PropertyGrid; }
            set
            {
                if (_PropertyGrid != null) _PropertyGrid.SelectedGridItemChanged -= OnItemChanged;
                _PropertyGrid = value;
                if (value != null)
                {
                    value.HelpVisible = false;
                    value.SelectedGridItemChanged += OnItemChanged;
                }
            }
        }

        private void OnItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            _Caption.Text = e.NewSelection?.Label ?? "";
            _Description.Text = e.NewSelection?.PropertyDescriptor?.Description ?? "";
        }
    }
}
