/*
 * Opaque decoder handle, used only through pointers the native calls return.
 */
namespace VideoFFMpeg
{
    public struct AVCodec
    {
    }
}
