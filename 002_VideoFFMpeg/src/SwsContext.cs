/*
 * Opaque swscale converter from sws_getContext, freed by sws_freeContext.
 */
namespace VideoFFMpeg
{
    public struct SwsContext
    {
    }
}
