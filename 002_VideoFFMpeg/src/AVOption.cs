/*
 * Empty struct named after FFmpeg's AVOption; it declares no fields.
 */
namespace VideoFFMpeg
{
    public struct AVOption
    {
    }
}
