/*
 * P/Invoke bindings for the FFmpeg functions that Context and FrameContext call, bound by library
 * file name with the cdecl convention, plus a few native enum and flag values kept as integer
 * constants. FFmpeg structs cross only as pointers. The parameters that take a pointer to a
 * pointer are the allocating, closing and freeing calls, which write the caller's pointer back, so
 * callers pass the address of a local.
 */
using System.Runtime.InteropServices;

namespace VideoFFMpeg
{
    unsafe public static class ffmpeg
    {
        /// <summary>
        /// File names of the native libraries; DllImport loads them on the first call into each.
        /// </summary>
        private const string avformat = "avformat-59";
        private const string avcodec = "avcodec-59";
        private const string avutil = "avutil-57";
        private const string swscale = "swscale-6";

        public const int AVMEDIA_TYPE_VIDEO = 0;
        public const int AV_PIX_FMT_BGR24 = 3;
        public const int SWS_BICUBIC = 4;
        /// <summary>
        /// avcodec_receive_frame reports "needs more input" as the negative of this value.
        /// </summary>
        public const int EAGAIN = 11;

        // Начиная с FFmpeg 4.0 кодеки, форматы и протоколы регистрируются сами, а av_register_all не экспортируется.
        public static void av_register_all()
        {
        }

        /// <summary>
        /// ps must point to a null pointer before the call. The URL is passed as UTF-8 so non-ASCII
        /// paths arrive intact. A negative result means failure.
        /// </summary>
        [DllImport(avformat, CallingConvention = CallingConvention.Cdecl)]
        public static extern int avformat_open_input(AVFormatContext** ps, [MarshalAs(UnmanagedType.LPUTF8Str)] string url, void* fmt, AVDictionary** options);

        [DllImport(avformat, CallingConvention = CallingConvention.Cdecl)]
        public static extern int avformat_find_stream_info(AVFormatContext* ic, AVDictionary** options);

        /// <summary>
        /// Passing -1 for both stream numbers asks for automatic choice with no related stream. The
        /// result is the stream index, or negative if none; the decoder is written through
        /// decoder_ret.
        /// </summary>
        [DllImport(avformat, CallingConvention = CallingConvention.Cdecl)]
        public static extern int av_find_best_stream(AVFormatContext* ic, int type, int wanted_stream_nb, int related_stream, AVCodec** decoder_ret, int flags);

        /// <summary>
        /// Fills pkt with the next packet of any stream. A negative result marks the end of the
        /// file or an error. The caller must unref each packet.
        /// </summary>
        [DllImport(avformat, CallingConvention = CallingConvention.Cdecl)]
        public static extern int av_read_frame(AVFormatContext* s, AVPacket* pkt);

        /// <summary>
        /// Closes the input and sets the caller's pointer to null.
        /// </summary>
        [DllImport(avformat, CallingConvention = CallingConvention.Cdecl)]
        public static extern void avformat_close_input(AVFormatContext** s);

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern AVCodecContext* avcodec_alloc_context3(AVCodec* codec);

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern int avcodec_parameters_to_context(AVCodecContext* codec, AVCodecParameters* par);

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern int avcodec_open2(AVCodecContext* avctx, AVCodec* codec, AVDictionary** options);

        /// <summary>
        /// A null packet switches the decoder into draining, which returns the frames it still
        /// holds.
        /// </summary>
        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern int avcodec_send_packet(AVCodecContext* avctx, AVPacket* avpkt);

        /// <summary>
        /// Returns 0 with a frame, or a negative code such as -EAGAIN when more input is needed.
        /// </summary>
        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern int avcodec_receive_frame(AVCodecContext* avctx, AVFrame* frame);

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern void avcodec_free_context(AVCodecContext** avctx);

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern AVPacket* av_packet_alloc();

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern void av_packet_unref(AVPacket* pkt);

        [DllImport(avcodec, CallingConvention = CallingConvention.Cdecl)]
        public static extern void av_packet_free(AVPacket** pkt);

        [DllImport(avutil, CallingConvention = CallingConvention.Cdecl)]
        public static extern AVFrame* av_frame_alloc();

        /// <summary>
        /// Allocates the plane buffers for the width, height and format set beforehand. An
        /// alignment of 0 lets FFmpeg choose.
        /// </summary>
        [DllImport(avutil, CallingConvention = CallingConvention.Cdecl)]
        public static extern int av_frame_get_buffer(AVFrame* frame, int align);

        [DllImport(avutil, CallingConvention = CallingConvention.Cdecl)]
        public static extern void av_frame_free(AVFrame** frame);

        /// <summary>
        /// The filter and parameter arguments may be null, as FrameContext passes them.
        /// </summary>
        [DllImport(swscale, CallingConvention = CallingConvention.Cdecl)]
        public static extern SwsContext* sws_getContext(int srcW, int srcH, int srcFormat, int dstW, int dstH, int dstFormat, int flags, void* srcFilter, void* dstFilter, double* param);

        /// <summary>
        /// srcSlice and dst are arrays of plane pointers, with a matching stride array for each.
        /// </summary>
        [DllImport(swscale, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sws_scale(SwsContext* c, sbyte** srcSlice, int* srcStride, int srcSliceY, int srcSliceH, sbyte** dst, int* dstStride);

        [DllImport(swscale, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sws_freeContext(SwsContext* swsContext);
    }
}
