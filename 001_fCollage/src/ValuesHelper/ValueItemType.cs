/*
 * Three value item kinds, Text, Image and Empty, each with a Description attribute holding a
 * Russian label.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace fCollage.ValuesHelper
{
    public enum ValueItemType
    {
        [Description("Текст")]
        Text,
        [Description("Изображение")]
        Image,
        [Description("Не задано")]
        Empty
    }
}
