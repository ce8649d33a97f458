/*
 * Leading fields of FFmpeg's AVFrame, kept in native order. data0 to data7 lie next to each other,
 * so &data0 serves as the eight-element plane pointer array that sws_scale expects.
 */
namespace VideoFFMpeg
{
    unsafe public struct AVFrame
    {
        public sbyte* data0;

        public sbyte* data1;

        public sbyte* data2;

        public sbyte* data3;

        public sbyte* data4;

        public sbyte* data5;

        public sbyte* data6;

        public sbyte* data7;

        public fixed int linesize[8];

        public sbyte** extended_data;

        public int width;

        public int height;

        public int nb_samples;

        public int format;
    }
}
