// Stand-in for Microsoft.International.Formatters.EastAsiaNumericFormatter (Microsoft's East Asian numerals library, served by no registry here).
using System;
using System.Globalization;
using System.Text;

namespace Microsoft.International.Formatters
{
    /// <summary>
    /// Spells a number in Chinese numerals. Format "L" gives the plain numerals (一二三…十百千萬億),
    /// "Ln" the financial ones (壹貳參…拾佰仟萬億) used on receipts and cheques. zh-TW, zh-HK, zh-MO
    /// and zh-Hant cultures give traditional characters, zh-CN, zh-SG and zh-Hans simplified ones.
    /// Only the number is returned: a caller adds 元, 元正 and the like itself. A fraction is
    /// written after 點 digit by digit (12.05 gives 壹拾貳點零伍), a negative number starts with 負.
    /// </summary>
    public static class EastAsiaNumericFormatter
    {
        private sealed class Numerals
        {
            public string Digits;      // 0..9
            public string Small;       // units inside a four-digit group: 十, 百, 千
            public string[] Large;     // group units: 萬, 億, 兆, 京, 垓, 秭, 穰
            public string Point;
            public string Minus;
            public bool DropLeadingOne; // 十五 rather than 一十五 at the very start
        }

        private static readonly string[] LargeTraditional = { "萬", "億", "兆", "京", "垓", "秭", "穰" };
        private static readonly string[] LargeSimplified = { "万", "亿", "兆", "京", "垓", "秭", "穰" };

        private static readonly Numerals PlainTraditional = new Numerals { Digits = "零一二三四五六七八九", Small = "十百千", Large = LargeTraditional, Point = "點", Minus = "負", DropLeadingOne = true };
        private static readonly Numerals PlainSimplified = new Numerals { Digits = "零一二三四五六七八九", Small = "十百千", Large = LargeSimplified, Point = "点", Minus = "负", DropLeadingOne = true };
        private static readonly Numerals FinancialTraditional = new Numerals { Digits = "零壹貳參肆伍陸柒捌玖", Small = "拾佰仟", Large = LargeTraditional, Point = "點", Minus = "負", DropLeadingOne = false };
        private static readonly Numerals FinancialSimplified = new Numerals { Digits = "零壹贰叁肆伍陆柒捌玖", Small = "拾佰仟", Large = LargeSimplified, Point = "点", Minus = "负", DropLeadingOne = false };

        /// <summary>
        /// Formats <paramref name="value"/> (any number, or a string holding one) as "L" or "Ln"
        /// asks, in the characters of <paramref name="culture"/> (the current culture when null).
        /// <paramref name="provider"/> is not needed for Chinese numerals and may be null.
        /// </summary>
        public static string FormatWithCulture(string format, object value, IFormatProvider provider, CultureInfo culture)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (culture == null) culture = CultureInfo.CurrentCulture;

            bool simplified = IsSimplified(culture);
            Numerals n;
            switch (format ?? "")
            {
                case "L": n = simplified ? PlainSimplified : PlainTraditional; break;
                case "Ln": n = simplified ? FinancialSimplified : FinancialTraditional; break;
                default: throw new FormatException("Unsupported format \"" + format + "\": use \"L\" (plain) or \"Ln\" (financial).");
            }

            decimal number;
            try
            {
                number = value is string s
                    ? decimal.Parse(s, NumberStyles.Number, provider ?? CultureInfo.InvariantCulture)
                    : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                throw new ArgumentException("Value is not a number: " + value, nameof(value), ex);
            }

            var sb = new StringBuilder();
            if (number < 0)
            {
                sb.Append(n.Minus);
                number = -number;
            }

            decimal whole = decimal.Truncate(number);
            sb.Append(SpellInteger(whole, n));

            decimal fraction = number - whole;
            if (fraction != 0)
            {
                // The digits after the point, trailing zeros dropped: 0.050 gives 零伍.
                string digits = fraction.ToString(CultureInfo.InvariantCulture);
                digits = digits.Substring(digits.IndexOf('.') + 1).TrimEnd('0');
                sb.Append(n.Point);
                foreach (char c in digits) sb.Append(n.Digits[c - '0']);
            }
            return sb.ToString();
        }

        private static bool IsSimplified(CultureInfo culture)
        {
            for (CultureInfo c = culture; c != null && c.Name.Length > 0; c = c.Parent)
            {
                string name = c.Name;
                if (!name.StartsWith("zh", StringComparison.OrdinalIgnoreCase)) break;
                if (name.IndexOf("Hans", StringComparison.OrdinalIgnoreCase) >= 0 || name.Equals("zh-CHS", StringComparison.OrdinalIgnoreCase)
                    || name.Equals("zh-CN", StringComparison.OrdinalIgnoreCase) || name.Equals("zh-SG", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (name.IndexOf("Hant", StringComparison.OrdinalIgnoreCase) >= 0 || name.Equals("zh-CHT", StringComparison.OrdinalIgnoreCase)
                    || name.Equals("zh-TW", StringComparison.OrdinalIgnoreCase) || name.Equals("zh-HK", StringComparison.OrdinalIgnoreCase)
                    || name.Equals("zh-MO", StringComparison.OrdinalIgnoreCase))
                    return false;
                if (c.Parent == c) break;
            }
            if (!culture.Name.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Only Chinese cultures (zh-TW, zh-HK, zh-CN, ...) are supported, not \"" + culture.Name + "\".", nameof(culture));
            return false;
        }

        /// <summary>
        /// The integer in groups of four digits (個, 萬, 億, ...). One 零 stands for any run of
        /// zeros between two written digits, also across groups: 10005 gives 壹萬零伍, 1200 gives
        /// 壹仟貳佰, 100000000 gives 壹億, 120000500 gives 壹億貳仟萬零伍佰. Trailing zeros are
        /// not written.
        /// </summary>
        private static string SpellInteger(decimal whole, Numerals n)
        {
            if (whole == 0) return n.Digits[0].ToString();

            string digits = whole.ToString("0", CultureInfo.InvariantCulture);
            int groupCount = (digits.Length + 3) / 4;
            if (groupCount - 1 > n.Large.Length) throw new OverflowException("Number too large to spell.");
            digits = digits.PadLeft(groupCount * 4, '0');

            var sb = new StringBuilder();
            bool zeroPending = false; // a zero was passed after something was written
            for (int g = 0; g < groupCount; g++)
            {
                int unit = groupCount - 1 - g; // 0 = ones group, 1 = 萬, 2 = 億, ...
                string group = digits.Substring(g * 4, 4);
                if (group == "0000")
                {
                    if (sb.Length > 0) zeroPending = true;
                    continue;
                }
                for (int p = 0; p < 4; p++)
                {
                    int d = group[p] - '0';
                    int pos = 3 - p; // 3 = 千, 2 = 百, 1 = 十, 0 = ones
                    if (d == 0)
                    {
                        if (sb.Length > 0) zeroPending = true;
                        continue;
                    }
                    if (zeroPending)
                    {
                        sb.Append(n.Digits[0]);
                        zeroPending = false;
                    }
                    // Plain numerals write 十五, 十萬 rather than 一十五, 一十萬 at the start.
                    if (!(n.DropLeadingOne && sb.Length == 0 && d == 1 && pos == 1))
                        sb.Append(n.Digits[d]);
                    if (pos > 0) sb.Append(n.Small[pos - 1]);
                }
                if (unit > 0) sb.Append(n.Large[unit - 1]);
                // Zeros at the end of this group only count if a later group writes something.
                zeroPending = group[3] == '0';
            }
            return sb.ToString();
        }
    }
}
