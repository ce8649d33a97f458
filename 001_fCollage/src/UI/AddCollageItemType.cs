/*
 * Three modes for adding a collage item: Normal, Right and Down.
 */
namespace fCollage.UI
{
    public enum AddCollageItemType
    {
        Normal,
        Right,
        Down
    }
}
