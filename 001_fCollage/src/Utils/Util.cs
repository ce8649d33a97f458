/*
 * Drawing and XML helpers of the editor: a font that fits a text into a rectangle, reading an XML
 * file with CR/LF kept inside values, and the place of an image in a rectangle for a size mode.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using fCollage.ValuesHelper;

namespace fCollage.Utils
{
    public static class Util
    {
        /// <summary>
        /// Scales a 10 pt font by the ratio of the rectangle to the measured text, then shrinks it
        /// until the text fits; 1 pt is the smallest size returned.
        /// </summary>
        public static Font SizeRectFont(Graphics g, Rectangle rect, string text)
        {
            float size = 10f;
            using (var font = new Font("Tahoma", size))
            {
                SizeF textSize = g.MeasureString(text, font);
                size *= Math.Min(rect.Width / textSize.Width, rect.Height / textSize.Height);
            }
            while (true)
            {
                var result = new Font("Tahoma", Math.Max(size, 1f));
                SizeF textSize = g.MeasureString(text, result);
                if (size <= 1f || (textSize.Width <= rect.Width && textSize.Height <= rect.Height))
                    return result;
                result.Dispose();
                size *= 0.95f;
            }
        }

        /// <summary>
        /// Reads without normalization, as Values.CloneObject does, so "\r\n" inside a value stays
        /// as written and the placeholder locations of a text still match it.
        /// </summary>
        public static object DeserializeWithCrLf(string fileName, Type type)
        {
            var serializer = new XmlSerializer(type);
            using (var reader = new XmlTextReader(fileName))
            {
                reader.Normalization = false;
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Normal and AutoSize keep the image size at the rectangle's corner, StretchImage fills the
        /// rectangle, CenterImage centres the image size. Zoom fits the image inside and
        /// ZoomStretched covers the rectangle, both keeping the aspect and centred, with one side
        /// equal to the rectangle's.
        /// </summary>
        public static Rectangle ImageRectangleFromSizeMode(Image image, ImageSizeMode sizeMode, Rectangle rect)
        {
            switch (sizeMode)
            {
                case ImageSizeMode.StretchImage:
                    return rect;
                case ImageSizeMode.CenterImage:
                    return new Rectangle(rect.X + (rect.Width - image.Width) / 2, rect.Y + (rect.Height - image.Height) / 2,
                        image.Width, image.Height);
                case ImageSizeMode.Zoom:
                case ImageSizeMode.ZoomStretched:
                    float kw = (float)rect.Width / image.Width;
                    float kh = (float)rect.Height / image.Height;
                    bool byWidth = sizeMode == ImageSizeMode.Zoom ? kw <= kh : kw >= kh;
                    Size size = byWidth
                        ? new Size(rect.Width, (int)Math.Round(image.Height * kw))
                        : new Size((int)Math.Round(image.Width * kh), rect.Height);
                    return new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2,
                        size.Width, size.Height);
                default:
                    return new Rectangle(rect.Location, image.Size);
            }
        }
    }
}
