/*
 * Opens a media file with libavformat, picks the best video stream and its decoder, and can count
 * that stream's packets by reading to the end of the file. File is static: an Open with remember
 * set stores the path, and FrameContext later reopens that path, so such an Open must come first.
 */
using System;

namespace VideoFFMpeg
{
	public unsafe class Context : IDisposable
	{
		internal static string File;
		internal AVFormatContext* pFormatContext;
		internal AVCodec* pCodec;
		internal int streamIndex;

		public void Open(string file, bool remember)
		{
			AVFormatContext* pContext = null;
			if (ffmpeg.avformat_open_input(&pContext, file, null, null) < 0)
			{
				throw new Exception($@"Не удалось открыть файл {file}.");
			}

			pFormatContext = pContext;
			AVCodec* pDecoder = null;
			if (ffmpeg.avformat_find_stream_info(pContext, null) < 0
				|| (streamIndex = ffmpeg.av_find_best_stream(pContext, ffmpeg.AVMEDIA_TYPE_VIDEO, -1, -1, &pDecoder, 0)) < 0)
			{
				throw new Exception($@"В файле {file} не найден видеопоток.");
			}

			pCodec = pDecoder;
			if (remember)
			{
				File = file;
			}
		}

		/// <summary>
		/// Counts packets of the video stream, not decoded frames. It leaves the reader at the end
		/// of the file.
		/// </summary>
		public int GetFramesCount()
		{
			var count = 0;
			var pPacket = ffmpeg.av_packet_alloc();
			while (ffmpeg.av_read_frame(pFormatContext, pPacket) >= 0)
			{
				if (pPacket->stream_index == streamIndex)
				{
					count++;
				}

				ffmpeg.av_packet_unref(pPacket);
			}

			ffmpeg.av_packet_free(&pPacket);
			return count;
		}

		public void Dispose()
		{
			var pContext = pFormatContext;
			ffmpeg.avformat_close_input(&pContext);
			pFormatContext = null;
		}
	}
}
