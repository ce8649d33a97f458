/*
 * Empty enum named after FFmpeg's AVClassCategory; it declares no members.
 */
namespace VideoFFMpeg
{
    public enum AVClassCategory
    {
    }
}
