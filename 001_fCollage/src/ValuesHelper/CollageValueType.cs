/*
 * Kinds of collage value, each with a Russian Description label; CollageLayout copies sample
 * values only of the Text, DateTime and Number kinds.
 */
namespace fCollage.ValuesHelper
{
    using System.ComponentModel;

    public enum CollageValueType
    {
        [Description("Текст")]
        Text,
        [Description("Дата/время")]
        DateTime,
        [Description("Число")]
        Number,
        [Description("Изображение")]
        Image,
        [Description("Полигон")]
        Polygon,
        [Description("Не задано")]
        Empty
    }
}
