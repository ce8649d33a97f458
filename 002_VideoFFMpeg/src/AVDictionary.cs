/*
 * Opaque native dictionary, passed only as pointers, mostly null options.
 */
namespace VideoFFMpeg
{
    public struct AVDictionary
    {
    }
}
