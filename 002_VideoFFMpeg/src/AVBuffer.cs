/*
 * Empty struct named after FFmpeg's AVBuffer; it declares no fields.
 */
namespace VideoFFMpeg
{
    public struct AVBuffer
    {
    }
}
