/*
 * Decodes one frame of the file last remembered by Context.Open and keeps it as a BGR24 AVFrame
 * with its size. The constructor opens its own Context and builds a decoder from the stream's
 * parameters. It then feeds packets until the frameNo-th decoded frame, counted from zero,
 * appears, and Convert copies that frame through swscale. If no such frame is decoded, pFrame
 * stays null. Dispose frees it.
 */
using System;

namespace VideoFFMpeg
{
	public unsafe class FrameContext : IDisposable
	{
		public AVFrame* pFrame;
		public int outWidth;
		public int outHeigth;

		public FrameContext(int frameNo)
		{
			using var context = new Context();
			context.Open(Context.File, false);

			var pCodecContext = ffmpeg.avcodec_alloc_context3(context.pCodec);
			var pPacket = ffmpeg.av_packet_alloc();
			var pDecoded = ffmpeg.av_frame_alloc();
			ffmpeg.avcodec_parameters_to_context(pCodecContext, context.pFormatContext->streams[context.streamIndex]->codecpar);
			ffmpeg.avcodec_open2(pCodecContext, context.pCodec, null);

			// кадры считаются от начала файла, поэтому номер кадра точен при любом контейнере
			for (var n = 0; n <= frameNo;)
			{
				// Receive comes first. EAGAIN means the decoder wants input. After the end of the
				// file, a null packet drains the frames still buffered, and the next non-EAGAIN
				// result breaks the loop. For frameNo 7 the loop ends after the eighth frame.
				var ret = ffmpeg.avcodec_receive_frame(pCodecContext, pDecoded);
				if (ret == 0)
				{
					if (n++ == frameNo)
					{
						Convert(pDecoded);
					}
				}
				else if (ret != -ffmpeg.EAGAIN)
				{
					break;
				}
				else if (ffmpeg.av_read_frame(context.pFormatContext, pPacket) < 0)
				{
					ffmpeg.avcodec_send_packet(pCodecContext, null);
				}
				else
				{
					if (pPacket->stream_index == context.streamIndex)
					{
						ffmpeg.avcodec_send_packet(pCodecContext, pPacket);
					}

					ffmpeg.av_packet_unref(pPacket);
				}
			}

			ffmpeg.av_frame_free(&pDecoded);
			ffmpeg.av_packet_free(&pPacket);
			ffmpeg.avcodec_free_context(&pCodecContext);
		}

		private void Convert(AVFrame* pDecoded)
		{
			outWidth = pDecoded->width;
			outHeigth = pDecoded->height;

			pFrame = ffmpeg.av_frame_alloc();
			pFrame->width = outWidth;
			pFrame->height = outHeigth;
			pFrame->format = ffmpeg.AV_PIX_FMT_BGR24;
			ffmpeg.av_frame_get_buffer(pFrame, 0);

			var pSwsContext = ffmpeg.sws_getContext(outWidth, outHeigth, pDecoded->format,
				outWidth, outHeigth, ffmpeg.AV_PIX_FMT_BGR24, ffmpeg.SWS_BICUBIC, null, null, null);
			// The fixed linesize buffers stand in for the per-plane stride arrays. One slice
			// covers the full height, from row 0.
			ffmpeg.sws_scale(pSwsContext, &pDecoded->data0, pDecoded->linesize, 0, outHeigth, &pFrame->data0, pFrame->linesize);
			ffmpeg.sws_freeContext(pSwsContext);
		}

		public void Dispose()
		{
			var pDisposed = pFrame;
			ffmpeg.av_frame_free(&pDisposed);
			pFrame = null;
		}
	}
}
