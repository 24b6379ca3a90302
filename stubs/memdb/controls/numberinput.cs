// Stand-in for the maker's memdb.controls.numberinput: a text box that takes a number.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace memdb.controls
{
    public class numberinput : TextBox
    {
        public bool AllowDecimal { get; set; } = true;

        /// <summary>
        /// When false, leaving the box empty puts 0 in it.
        /// </summary>
        public bool AllowEmpty { get; set; } = true;

        public numberinput()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool ok = char.IsControl(c) || char.IsDigit(c) || c == '-' || c == ',' || (AllowDecimal && c == '.');
            if (!ok) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!AllowEmpty && Text.Trim().Length == 0) Text = "0";
            base.OnLeave(e);
        }

        /// <summary>
        /// The number typed, or 0 when the text is not a number.
        /// </summary>
        public decimal GetValue()
        {
            decimal value;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value)) return value;
            return 0m;
        }

        /// <summary>
        /// Shows the value in the given format ("n2", "f0", ...).
        /// </summary>
        public void SetValue(string pValue, string pFormat)
        {
            decimal value;
            if (decimal.TryParse(pValue, NumberStyles.Number, CultureInfo.InvariantCulture, out value)
                || decimal.TryParse(pValue, out value))
            {
                if (!AllowDecimal) value = Math.Round(value, 0);
                Text = value.ToString(pFormat, CultureInfo.InvariantCulture);
            }
            else Text = pValue;
        }
    }
}
