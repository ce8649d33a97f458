/*
 * Stores a Rectangle as four integers in XML attributes, with implicit conversions both ways.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace fCollage.Helper
{
    /// <summary>
    /// The conversions copy all four values as they are, with no checks; Rectangle(10, 20, -5, 30)
    /// becomes X=10, Y=20, Width=-5, Height=30.
    /// </summary>
    [System.Serializable]
    public struct XmlRectangle
    {
        [XmlAttribute]
        public int X { get; set; }

        [XmlAttribute]
        public int Y { get; set; }

        [XmlAttribute]
        public int Width { get; set; }

        [XmlAttribute]
        public int Height { get; set; }

        /// <summary>
        /// Converting to XmlRectangle and back gives a Rectangle equal to the one you started with.
        /// </summary>
        public static implicit operator Rectangle(XmlRectangle xmlRectangle)
        {
            return new Rectangle(xmlRectangle.X, xmlRectangle.Y, xmlRectangle.Width, xmlRectangle.Height);
        }

        public static implicit operator XmlRectangle(Rectangle rectangle)
        {
            return new XmlRectangle { X = rectangle.X, Y = rectangle.Y, Width = rectangle.Width, Height = rectangle.Height };
        }
    }
}
