// Stand-in for DevExpress.XtraEditors: editors on plain WinForms controls.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor, shared by the editor and the grid columns that use it.
    /// </summary>
    public class RepositoryItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public System.Collections.IList Items { get; } = new System.Collections.ArrayList();
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Repository;

    public class ComboBoxEdit : ComboBox
    {
        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
    }
}
