/*
 * Mirrors a native FFmpeg bitstream filter record field for field; filters chain through next, and
 * the callbacks are raw IntPtr values.
 */
using System;

namespace VideoFFMpeg
{
    unsafe public struct AVBitStreamFilter
    {
        public sbyte* name;

        public int priv_data_size;

        public IntPtr filter;

        public IntPtr close;

        public AVBitStreamFilter* next;
    }
}
