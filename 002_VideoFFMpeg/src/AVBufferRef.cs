/*
 * Mirrors a native buffer reference: the owning buffer, a data pointer and its size.
 */
namespace VideoFFMpeg
{
    unsafe public struct AVBufferRef
    {
        public AVBuffer* buffer;

        public sbyte* data;

        public int size;
    }
}
