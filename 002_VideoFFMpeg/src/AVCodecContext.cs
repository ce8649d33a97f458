/*
 * Opaque decoder state from avcodec_alloc_context3, freed by avcodec_free_context.
 */
namespace VideoFFMpeg
{
    public struct AVCodecContext
    {
    }
}
