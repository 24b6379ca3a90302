// Stand-in for DevExpress.XtraVerticalGrid: a property grid on the WinForms PropertyGrid.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid
{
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
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeHeaderPanel { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
        public bool UseDefaultEditorsCollection { get; set; } = true;
        public PropertySort PropertySort { get; set; }
    }

    public class PGridOptionsView
    {
        public bool ShowButtons { get; set; } = true;
        public int MinRowAutoHeight { get; set; }
    }

    public class PropertyGridControl : PropertyGrid
    {
        public PGridAppearances Appearance { get; } = new PGridAppearances();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();

        /// <summary>
        /// The editor settings per value type; the WinForms grid edits each type with its own editor.
        /// </summary>
        public Dictionary<Type, RepositoryItem> DefaultEditors { get; } = new Dictionary<Type, RepositoryItem>();
    }
}
