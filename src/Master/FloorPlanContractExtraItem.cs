/*
 * A user control that edits one extra contract line in one of four layouts picked by Type: price
 * times quantity equals total, a named amount with unit, a free remark, or an item row with
 * caption, price, quantity, amount, unit, text and an optional date range. Setting Type calls
 * RefreshType, which shows the caption label and one of the four stacked panels. Typed properties
 * read and write the child controls, formatting numbers through numberinput.SetValue. Text changes
 * in the price and quantity boxes recompute the total or item amount from the current values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using memdb.controls;
using DevExpress.XtraEditors;

namespace rental.Master
{
    public partial class FloorPlanContractExtraItem : UserControl
    {
        /// <summary>
        /// Selects which panel RefreshType shows.
        /// </summary>
        public enum ItemType { Price, Amount, Remark, Item };
        public bool IsExp { get; set; } = false;
        public int Group { get; set; } = 0;

        /// <summary>
        /// ClearData must follow InitializeComponent because every property it sets writes into a
        /// child control.
        /// </summary>
        public FloorPlanContractExtraItem()
        {
            InitializeComponent();
            Key = "";
            ClearData();
            // Applies a 12-point regular font to the remark editor through Common.
            Common.SetApperance(aRemark, Common.GetFont(12, FontStyle.Regular));
        }

        public string Key { get; set; }

        /// <summary>
        /// Price matches the designer state, where only the price panel starts visible.
        /// </summary>
        ItemType _Type = ItemType.Price;        
        /// <summary>
        /// Tells the property grid to reload every property after a change, since Type also changes
        /// the panel visibility properties.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public ItemType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                RefreshType();
            }
        }

        /// <summary>
        /// Every case sets all five visibility flags, so the result never depends on the previous
        /// Type. An undefined enum value falls to default and leaves visibility as it was.
        /// </summary>
        public void RefreshType()
        {
            switch (Type)
            {
                case ItemType.Price:
                    CaptionVisible = true;
                    PricePanelVisible = true;
                    AmountPanelVisible = false;
                    RemarkPanelVisible = false;
                    ItemPanelVisible = false;
                    break;

                case ItemType.Amount:
                    CaptionVisible = true;
                    PricePanelVisible = false;
                    AmountPanelVisible = true;
                    RemarkPanelVisible = false;
                    ItemPanelVisible = false;
                    break;

                case ItemType.Remark:
                    CaptionVisible = true;
                    PricePanelVisible = false;
                    AmountPanelVisible = false;
                    RemarkPanelVisible = true;
                    ItemPanelVisible = false;
                    break;

                case ItemType.Item:
                    // Hiding the left-docked caption label lets the fill-docked main panel take
                    // the whole width for the wide item row.
                    CaptionVisible = false;
                    PricePanelVisible = false;
                    AmountPanelVisible = false;
                    RemarkPanelVisible = false;
                    ItemPanelVisible = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Resets every layout's fields regardless of Type. Qty becomes 1 while ItemQty becomes 0,
        /// so after a reset a typed price of 50 gives a total of 50.00 but an item amount of 0.00.
        /// </summary>
        public void ClearData()
        {
            Price = 0m;
            Qty = 1m;
            // Written after Price and Qty, whose change handlers already recalculated the total,
            // so the stored total ends at 0 either way.
            Total = 0;
            Amount = 0;
            AmountName = "";
            Remark = "";

            ItemCaption = "";
            // Uses the same -1 that ItemCaptionAutoID returns when nothing is selected.
            ItemCaptionAutoID = -1;
            ItemPrice = 0;
            ItemQty = 0;
            ItemAmount = 0;
            // Null clears the picker checkboxes, so the date getters return null until a date is
            // set.
            ItemStartDate = null;
            ItemEndDate = null;
            // The first entry of the designer's unit list.
            ItemUnit = "月";
            ItemText2 = "";
        }

        [RefreshProperties(RefreshProperties.All)]
        public string Caption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }

        /// <summary>
        /// The label is docked left, so its width sets where the input panels begin.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public int CaptionWidth
        {
            get { return aCaption.Width; }
            set { aCaption.Width = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool CaptionVisible
        {
            get { return aCaption.Visible; }
            set { aCaption.Visible = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool PricePanelVisible
        {
            get { return aPricePanel.Visible; }
            set { aPricePanel.Visible = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool AmountPanelVisible
        {
            get { return aAmountPanel.Visible; }
            set { aAmountPanel.Visible = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool RemarkPanelVisible
        {
            get { return aRemarkPanel.Visible; }
            set { aRemarkPanel.Visible = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool ItemPanelVisible
        {
            get { return aItemPanel.Visible; }
            set { aItemPanel.Visible = value; }
        }


        /// <summary>
        /// The number inputs use ReadOnly, while the combo boxes and date pickers, which lack that
        /// property, are disabled instead.
        /// </summary>
        public void SetReadOnly(bool pReadOnly)
        {
            aPrice.ReadOnly = pReadOnly;
            aQty.ReadOnly = pReadOnly;
            aTotal.ReadOnly = pReadOnly;
            aUnit.Enabled = !pReadOnly;

            aRemark.Enabled = !pReadOnly;

            aAmount.ReadOnly = pReadOnly;
            aAmountName.Enabled = !pReadOnly;
            aAmountUnit.Enabled = !pReadOnly;

            aItemCaption.Enabled = !pReadOnly;
            aItemPrice.ReadOnly = pReadOnly;
            aItemQty.ReadOnly = pReadOnly;
            aItemAmount.ReadOnly = pReadOnly;
            aItemStartDate.Enabled = !pReadOnly;
            aItemEndDate.Enabled = !pReadOnly;
            aItemUnit.Enabled = !pReadOnly;
            aItemText2.Enabled = !pReadOnly;
        }

        /// <summary>
        /// With DropDownList style only rows from this view can be chosen; ValueMember decides what
        /// ItemCaptionAutoID returns.
        /// </summary>
        public void SetItemCaptionData(DataView pDataView, string pDisplayMember, string pValueMember)
        {
            aItemCaption.DataSource = pDataView;
            aItemCaption.DisplayMember = pDisplayMember;
            aItemCaption.ValueMember = pValueMember;
        }

        public string Unit
        {
            get { return aUnit.Text; }
            set { aUnit.Text = value; }
        }

        public decimal Price
        {
            get { return aPrice.GetValue(); }
            // "n2" gives two decimals with group separators in the current culture, e.g. 1234.5
            // shows as "1,234.50".
            set { aPrice.SetValue(value.ToString("n2"), "n2"); }
        }

        public decimal Qty
        {
            get { return aQty.GetValue(); }
            // "n0" shows a whole number, matching the box's AllowDecimal false; 2.6 is shown as
            // "3".
            set { aQty.SetValue(value.ToString("n0"), "n0"); }
        }

        public decimal Total
        {
            get { return aTotal.GetValue(); }
            set { aTotal.SetValue(value.ToString("n2"), "n2"); }
        }

        public decimal Amount
        {
            get { return aAmount.GetValue(); }
            set { aAmount.SetValue(value.ToString("n2"), "n2"); }
        }

        public string AmountName
        {
            get { return aAmountName.Text; }
            set { aAmountName.Text = value; }
        }

        public string AmountUnit
        {
            get { return aAmountUnit.Text; }
            set { aAmountUnit.Text = value; }
        }

        public string Remark
        {
            get { return aRemark.Text; }
            set { aRemark.Text = value; }
        }

        public bool UnitEnabled
        {
            get { return aUnit.Enabled; }
            set { aUnit.Enabled = value; }
        }

        public bool AmountUnitEnabled
        {
            get { return aAmountUnit.Enabled; }
            set { aAmountUnit.Enabled = value; }
        }

        /// <summary>
        /// One list replaces the designer's default units in all three unit combos.
        /// </summary>
        public void SetItemUnit(string[] pItems)
        {
            this.aItemUnit.Items.Clear();
            this.aItemUnit.Items.AddRange(pItems);

            this.aUnit.Items.Clear();
            this.aUnit.Items.AddRange(pItems);
            
            this.aAmountUnit.Items.Clear();
            this.aAmountUnit.Items.AddRange(pItems);
        }

        /// <summary>
        /// The same list feeds both the amount name combo and the remark editor's drop-down.
        /// </summary>
        public void SetRemarkList(string[] pItems)
        {
            this.aAmountName.Items.Clear();
            this.aAmountName.Items.AddRange(pItems);

            this.aRemark.Properties.Items.Clear();
            this.aRemark.Properties.Items.AddRange(pItems);
        }

        /// <summary>
        /// Buttons[0] is the combo button added in the designer; hiding it and emptying both lists
        /// leaves both fields as plain text entry.
        /// </summary>
        public void HideRemarkCombo()
        {
            aRemark.Properties.Buttons[0].Visible = false;
            aAmountName.Items.Clear();
            aRemark.Properties.Items.Clear();
        }

        /// <summary>
        /// Simple style drops the list and allows typing any caption; the height is reset so the
        /// box stays one row tall.
        /// </summary>
        public void SetItemCaptionTextOnly()
        {
            aItemCaption.DropDownStyle = ComboBoxStyle.Simple;
            aItemCaption.Height = 28;
        }

        public string ItemCaption
        {
            get { return aItemCaption.Text; }
            set { aItemCaption.Text = value; }
        }

        public Int64 ItemCaptionAutoID
        {
            // Convert.ToInt64 accepts any numeric key type from the bound column; with no
            // selection or no data source the result is -1.
            get
            {
                if (aItemCaption.SelectedValue != null)
                    return Convert.ToInt64(aItemCaption.SelectedValue);
                else
                    return -1;
            }
            set { aItemCaption.SelectedValue = value; }
        }

        public decimal ItemQty
        {
            get { return aItemQty.GetValue(); }
            set { aItemQty.SetValue(value.ToString("n0"), "n0"); }
        }

        public decimal ItemPrice
        {
            get { return aItemPrice.GetValue(); }
            set { aItemPrice.SetValue(value.ToString("n2"), "n2"); }
        }

        public decimal ItemAmount
        {
            get { return aItemAmount.GetValue(); }
            set { aItemAmount.SetValue(value.ToString("n2"), "n2"); }
        }

        public string ItemUnit
        {
            get { return aItemUnit.Text; }
            set { aItemUnit.Text = value; }
        }

        public string ItemText2
        {
            get { return aItemText2.Text; }
            set { aItemText2.Text = value; }
        }

        public DateTime? ItemStartDate
        {
            get
            {
                // An unchecked picker means no date; .Date drops the time part the picker may
                // carry.
                if (aItemStartDate.Checked)
                    return aItemStartDate.Value.Date;
                else
                    return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    aItemStartDate.Checked = false;
                }
                else
                {
                    // Checked is set before Value so the picker is active when the date lands.
                    aItemStartDate.Checked = true;
                    aItemStartDate.Value = value.Value;
                }
            }
        }

        public DateTime? ItemEndDate
        {
            get
            {
                if (aItemEndDate.Checked)
                    return aItemEndDate.Value.Date;
                else
                    return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    aItemEndDate.Checked = false;
                }
                else
                {
                    aItemEndDate.Checked = true;
                    aItemEndDate.Value = value.Value;
                }
            }
        }

        /// <summary>
        /// Both handlers share RefreshTotal, so editing either factor rewrites the total.
        /// </summary>
        private void aPrice_TextChanged(object sender, EventArgs e)
        {
            RefreshTotal();
        }

        private void aQty_TextChanged(object sender, EventArgs e)
        {
            RefreshTotal();
        }

        /// <summary>
        /// Multiplies the parsed values of the two boxes and overwrites any hand-typed total, e.g.
        /// 1,200.50 × 3 shows "3,601.50".
        /// </summary>
        public void RefreshTotal()
        {
            aTotal.SetValue((aPrice.GetValue() * aQty.GetValue()).ToString("n2"), "n2");
        }


        /// <summary>
        /// Item amount has no handler of its own, so a hand-typed amount stays until item price or
        /// quantity changes again.
        /// </summary>
        public void RefreshItemAmount()
        {
            aItemAmount.SetValue((aItemPrice.GetValue() * aItemQty.GetValue()).ToString("n2"), "n2");
        }


        private void OnItemAmountChanged(object sender, EventArgs e)
        {
            RefreshItemAmount();
        }
    }
}
