// Stand-in for DevExpress.XtraPivotGrid: a pivot grid (fields in row, column and data areas) over a data source.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }

    public class PivotFieldAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject Value { get; } = new AppearanceObject();
        public AppearanceObject ValueTotal { get; } = new AppearanceObject();
        public AppearanceObject ValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
    }

    public class PivotGridFieldBase
    {
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public PivotArea Area { get; set; }
        public int Width { get; set; } = 100;
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public PivotFieldAppearances Appearance { get; } = new PivotFieldAppearances();
    }

    public class PivotGridField : PivotGridFieldBase
    {
    }

    public class PivotGridFieldCollection<T> : List<T> where T : PivotGridFieldBase, new()
    {
        public T this[string pFieldName]
        {
            get { return Find(f => f.FieldName == pFieldName); }
        }

        public T Add(string pFieldName, PivotArea pArea)
        {
            var field = new T { FieldName = pFieldName, Caption = pFieldName, Area = pArea };
            Add(field);
            return field;
        }
    }

    public class PivotGridAppearances
    {
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject HeaderArea { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
        public AppearanceObject DataHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject SelectedCell { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
    }

    public class PivotGridControl : UserControl
    {
        public PivotGridFieldCollection<PivotGridField> Fields { get; } = new PivotGridFieldCollection<PivotGridField>();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public object DataSource { get; set; }
    }
}
