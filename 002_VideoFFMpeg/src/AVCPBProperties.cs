/*
 * Plain value struct mirroring native rate properties: three bitrates, buffer size and delay.
 */
namespace VideoFFMpeg
{
    public struct AVCPBProperties
    {
        public int max_bitrate;

        public int min_bitrate;

        public int avg_bitrate;

        public int buffer_size;

        public ulong vbv_delay;
    }
}
