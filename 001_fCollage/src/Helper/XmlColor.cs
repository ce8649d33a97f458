/*
 * Stores a Color as one ARGB integer in an XML attribute, with implicit conversions both ways, so
 * a named colour comes back unnamed.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace fCollage.Helper
{
    [System.Serializable]
    public struct XmlColor
    {
        [XmlAttribute]
        public int IntColor { get; set; }

        public static implicit operator Color(XmlColor xmlColor)
        {
            return Color.FromArgb(xmlColor.IntColor);
        }

        public static implicit operator XmlColor(Color color)
        {
            return new XmlColor { IntColor = color.ToArgb() };
        }
    }
}
