/*
 * FFmpeg fraction num/den, used for time bases and frame rates.
 */
namespace VideoFFMpeg
{
    public struct AVRational
    {
        public int num;

        public int den;
    }
}
