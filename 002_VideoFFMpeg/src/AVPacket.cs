/*
 * FFmpeg's AVPacket fields in native order. The code reads only stream_index, to tell packets of
 * the chosen video stream from the rest.
 */
using System;

namespace VideoFFMpeg
{
    unsafe public struct AVPacket
    {
        public AVBufferRef* buf;

        public long pts;

        public long dts;

        public sbyte* data;

        public int size;

        public int stream_index;

        public int flags;

        public IntPtr side_data;

        public int side_data_elems;

        public long duration;

        public long pos;

        public IntPtr opaque;

        public AVBufferRef* opaque_ref;

        public AVRational time_base;
    }
}
