/*
 * Leading fields of FFmpeg's AVStream, in native order. The code reads only codecpar, through the
 * format context's streams array, so every field before it must match the native layout for that
 * offset to be right.
 */
using System;

namespace VideoFFMpeg
{
    unsafe public struct AVStream
    {
        public int index;

        public int id;

        public IntPtr priv_data;

        public AVRational time_base;

        public long start_time;

        public long duration;

        public long nb_frames;

        public int disposition;

        public int discard;

        public AVRational sample_aspect_ratio;

        public AVDictionary* metadata;

        public AVRational avg_frame_rate;

        public AVPacket attached_pic;

        public IntPtr side_data;

        public int nb_side_data;

        public int event_flags;

        public AVRational r_frame_rate;

        public AVCodecParameters* codecpar;
    }
}
