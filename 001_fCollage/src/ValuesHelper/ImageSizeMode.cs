/*
 * Six image sizing modes, from Normal through ZoomStretched.
 */
namespace fCollage.ValuesHelper
{
    public enum ImageSizeMode
    {
        Normal,
        StretchImage,
        AutoSize,
        CenterImage,
        Zoom,
        ZoomStretched
    }
}
