/*
 * Opaque stream parameters, copied into a codec context by avcodec_parameters_to_context.
 */
namespace VideoFFMpeg
{
    public struct AVCodecParameters
    {
    }
}
