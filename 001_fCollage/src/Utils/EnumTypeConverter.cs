/*
 * Enum converter for the property grid that shows, offers and accepts each value by the text of
 * its [Description], e.g. ValueItemType.Image as "Изображение".
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace fCollage.Utils
{
    /// <summary>
    /// Shows each enum value by the text of its [Description] and reads that text back; values or
    /// texts with no match fall through to the standard EnumConverter.
    /// </summary>
    public class EnumTypeConverter : EnumConverter
    {
        public EnumTypeConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                // When the value has no named member, for example a combination of flags, no field
                // is found, and the base converter writes the value instead.
                FieldInfo field = EnumType.GetField(Enum.GetName(EnumType, value) ?? string.Empty);
                var description = field?.GetCustomAttribute<DescriptionAttribute>();
                if (description != null) return description.Description;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                // The public static fields of an enum are its members. If two members share a
                // description, the first field listed wins.
                foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.GetCustomAttribute<DescriptionAttribute>()?.Description == text)
                        return field.GetValue(null);
                }
            }
            // Text that matches no description, such as a member name, is left to the base parser.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
