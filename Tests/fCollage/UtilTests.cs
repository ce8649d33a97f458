/*
 * Checks Util helpers and the property-grid type converters. The cases are the image rectangle for
 * each size mode, a font fitted to a rectangle, text-to-int with a fallback, list converters that
 * show a count and expand into elements, and a ValueType converter that works by display names.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using fCollage.Core;
using fCollage.Utils;
using fCollage.ValuesHelper;
using Xunit;

namespace Tests
{
    public class UtilTests
    {
        public UtilTests()
        {
            WorkingFolder.Enter();
        }

        /// <summary>
        /// A 40 by 20 image in (10, 10, 100, 100). Normal and AutoSize keep its size at the corner,
        /// and Stretch fills the box. Center gives 10+(100-40)/2=40 and 10+(100-20)/2=50. Zoom
        /// scales by 2.5 to 100 by 50, so y is 10+25=35. ZoomStretched scales by 100/20=5 to 200 by
        /// 100, so x is 10-50=-40.
        /// </summary>
        [Theory]
        [InlineData(ImageSizeMode.Normal, 10, 10, 40, 20)]
        [InlineData(ImageSizeMode.AutoSize, 10, 10, 40, 20)]
        [InlineData(ImageSizeMode.StretchImage, 10, 10, 100, 100)]
        [InlineData(ImageSizeMode.CenterImage, 40, 50, 40, 20)]
        [InlineData(ImageSizeMode.Zoom, 10, 35, 100, 50)]
        [InlineData(ImageSizeMode.ZoomStretched, -40, 10, 200, 100)]
        public void ImageRectangleFollowsTheSizeMode(ImageSizeMode mode, int x, int y, int width, int height)
        {
            using (var image = new Bitmap(40, 20))
            {
                Assert.Equal(new Rectangle(x, y, width, height),
                    Util.ImageRectangleFromSizeMode(image, mode, new Rectangle(10, 10, 100, 100)));
            }
        }

        [Fact]
        public void SizeRectFontFillsTheRectangleWithTheText()
        {
            const string text = "12{Text}";
            var rect = new Rectangle(0, 0, 200, 70);
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The text must fit at the returned size, while 1.2 times that size must overflow
                // in width or height.
                Font font = Util.SizeRectFont(g, rect, text);
                SizeF fitted = g.MeasureString(text, font);
                SizeF larger = g.MeasureString(text, new Font(font.FontFamily, font.Size * 1.2f));

                Assert.True(fitted.Width <= rect.Width && fitted.Height <= rect.Height);
                Assert.True(larger.Width > rect.Width || larger.Height > rect.Height);
            }
        }

        [Fact]
        public void ToIntFallsBackWhenTheTextIsNoNumber()
        {
            Assert.Equal(12, "12".ToInt(5));
            // The suffix makes the whole text not a number, so the fallback 5 is returned.
            Assert.Equal(5, "12px".ToInt(5));
        }

        [Fact]
        public void ListsShowTheirCountAndExpandIntoElements()
        {
            var layout = new CollageLayout();
            var first = new CollageItem(1, 0, 0, 10, 10, Color.Red);
            // The parameterless CollageItem counts as the second element.
            layout.CollageItems.AddRange(new[] { first, new CollageItem() });
            TypeConverter converter = TypeDescriptor.GetProperties(layout)["CollageItems"].Converter;
            var textValue = new CollageTextValue { Text = "{Speed} {LicensePlate}" };
            TypeConverter arrayConverter = TypeDescriptor.GetProperties(textValue)["TextValues"].Converter;

            Assert.Equal("Элементов: 2", converter.ConvertToString(layout.CollageItems));
            PropertyDescriptorCollection rows = converter.GetProperties(layout.CollageItems);
            Assert.Equal(2, rows.Count);
            Assert.Same(first, rows[0].GetValue(layout.CollageItems));
            // The TextValues converter expands into the placeholders parsed from the text, in
            // their order.
            Assert.Equal(new object[] { "Speed", "LicensePlate" }, arrayConverter.GetProperties(textValue.TextValues)
                .Cast<PropertyDescriptor>().Select(x => ((CommonValue)x.GetValue(textValue.TextValues)).Name));
        }

        [Fact]
        public void ValueTypeIsShownOfferedAndAcceptedByItsDescription()
        {
            var item = new CollageItem();
            ValueItem valueItem = item.ValueItem;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)["ValueItem"].Converter.GetProperties(valueItem)["ValueType"];
            TypeConverter converter = property.Converter;

            // Standard values are shown by display name. Setting the type from a display name
            // replaces Data with the matching value object.
            Assert.Equal(new[] { "Текст", "Изображение", "Не задано" },
                converter.GetStandardValues().Cast<object>().Select(converter.ConvertToString));
            property.SetValue(valueItem, converter.ConvertFromString("Изображение"));
            Assert.IsType<CollageImageValue>(valueItem.Data);
        }
    }
}
