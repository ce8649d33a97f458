/*
 * Property grid converter of a list or an array: the row shows the count of elements and expands
 * into one row per element, named by its index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace fCollage.Utils
{
    /// <summary>
    /// Lets a property grid expand a list or array; each element row reads from and writes to the
    /// list in place.
    /// </summary>
    public class ListConverter<T> : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // ICollection<T> covers both lists and arrays. A three-element list shows "Элементов:
            // 3".
            if (destinationType == typeof(string) && value is ICollection<T> list)
                return $"Элементов: {list.Count}";
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properties = new PropertyDescriptorCollection(null);
            // Only an IList<T> gets element rows; any other value expands to an empty collection.
            if (value is IList<T> list)
            {
                for (int i = 0; i < list.Count; i++)
                    properties.Add(new ElementDescriptor(i));
            }
            return properties;
        }

        private class ElementDescriptor : PropertyDescriptor
        {
            private readonly int _index;

            /// <summary>
            /// Rows are named "[0]", "[1]" and so on, in list order, and carry no attributes.
            /// </summary>
            public ElementDescriptor(int index) : base($"[{index}]", null)
            {
                _index = index;
            }

            public override Type ComponentType => typeof(IList<T>);

            public override bool IsReadOnly => false;

            public override Type PropertyType => typeof(T);

            public override bool CanResetValue(object component) => false;

            /// <summary>
            /// The component passed in is the list itself, which is why ComponentType is
            /// IList&lt;T&gt;.
            /// </summary>
            public override object GetValue(object component) => ((IList<T>)component)[_index];

            /// <summary>
            /// Writes back by index, so editing a row replaces that element of the list or array.
            /// </summary>
            public override void SetValue(object component, object value) => ((IList<T>)component)[_index] = (T)value;

            public override void ResetValue(object component)
            {
            }

            /// <summary>
            /// Returning false keeps every element row shown as unchanged, and CanResetValue with
            /// the empty ResetValue turns reset off.
            /// </summary>
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
