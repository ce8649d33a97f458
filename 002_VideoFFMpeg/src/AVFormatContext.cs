/*
 * Leading fields of FFmpeg's AVFormatContext in native order. streams points to nb_streams stream
 * pointers indexed by stream number.
 */
using System;

namespace VideoFFMpeg
{
    unsafe public struct AVFormatContext
    {
        public AVClass* av_class;

        public IntPtr iformat;

        public IntPtr oformat;

        public IntPtr priv_data;

        public IntPtr pb;

        public int ctx_flags;

        public uint nb_streams;

        public AVStream** streams;
    }
}
