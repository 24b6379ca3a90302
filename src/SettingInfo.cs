using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace rental
{
    public static class SettingInfo
    {
        /// <summary>
        /// Shows and parses an enum value by the text of its Description attribute.
        /// </summary>
        public class EnumTypeConverter : EnumConverter
        {
            public EnumTypeConverter(Type pType) : base(pType)
            {
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
                {
                    return EnumType.GetDescription(value, value.ToString());
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                var text = value as string;
                if (text != null)
                {
                    foreach (var field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        var attribute = field.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
                        if (attribute != null && attribute.Description == text) return field.GetValue(null);
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
