/*
 * Drawing tool kinds; NumberOfDrawTools has value 5, the count of members before it.
 */
namespace fCollage.UI
{
    public enum DrawToolType
    {
        Pointer,
        Rectangle,
        Ellipse,
        Line,
        Polygon,
        NumberOfDrawTools
    }
}
