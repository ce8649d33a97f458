using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace fCollage.ValuesHelper
{
    /// <summary>
    /// What a collage item shows: text or an image. Kept in ValueItem.Data.
    /// </summary>
    public abstract class CollageValue
    {
        /// <summary>
        /// Polygon warnings collected by the last Draw; read by CollageItem.Draw.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string PolygonWarning { get; set; }

        public abstract List<CommonValue> GetValues();

        public abstract void Draw(Graphics g, Core.CollageItem cItem, bool drawPolygonWarning);
    }
}
