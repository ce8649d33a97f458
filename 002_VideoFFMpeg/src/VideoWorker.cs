/*
 * Sets up native FFmpeg loading and a JPEG encoder at quality 70, then reads video frames as
 * images. Init registers the platform's library search path and calls av_register_all. InitCodec
 * picks the JPEG encoder and its parameters, which every encode reads from static fields.
 * ReadFrame decodes single frames synchronously. StartRead runs ReadFramesParallel on a background
 * task and passes images, the final count or an error message to the progress reporter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

using VideoWorker;

namespace VideoFFMpeg
{
	public unsafe partial class VideoWorker : IDisposable
	{
		private static bool _init;
		/// <summary>
		/// The encoder fields are static and shared by all instances; each Init or constructor call
		/// replaces them.
		/// </summary>
		private static ImageCodecInfo _ici;
		private static EncoderParameters _ep;
		/// <summary>
		/// Static, so each StartRead replaces the source that CancelRead cancels for every
		/// instance.
		/// </summary>
		private static CancellationTokenSource _ctsLoadVideo;
		private CancellationToken _ctLoadVideo;

		public VideoWorker()
		{
			Init();
			InitCodec();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public static void Init()
		{
			InitCodec();
			switch (Environment.OSVersion.Platform)
			{
				case PlatformID.Win32S:
				case PlatformID.Win32Windows:
				case PlatformID.Win32NT:
					// Chooses a relative FFmpeg/bin folder by process bitness, for example
					// FFmpeg/bin/x64 in a 64-bit process.
					InteropHelper.RegisterLibrariesSearchPath($@"FFmpeg/bin/{(Environment.Is64BitProcess ? "x64" : "x86")}");
					break;

				case PlatformID.Unix:
				case PlatformID.MacOSX:
					// Passes the current LD_LIBRARY_PATH itself, so the helper finds it already
					// contained and changes nothing.
					InteropHelper.RegisterLibrariesSearchPath(Environment.GetEnvironmentVariable(InteropHelper.LD_LIBRARY_PATH));
					break;
			}

			// register all codecs, demux and protocols
			ffmpeg.av_register_all();
			_init = true;
		}

		private static void InitCodec()
		{
			// FirstOrDefault yields null when no JPEG encoder is installed.
			_ici = ImageCodecInfo.GetImageEncoders().FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
			// The parameterless EncoderParameters has one slot, which is filled with quality 70 on
			// the 0 to 100 scale.
			_ep = new EncoderParameters();

			// Создаем объект EncoderParameter для объекта Encoder.
			_ep.Param[0] = new EncoderParameter(Encoder.Quality, 70L);
		}

		~VideoWorker()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Decodes one frame through ReadFrames and re-encodes it as JPEG. The stream is returned
		/// rewound to position 0. An empty result or an encoding error becomes an Exception
		/// carrying the frame number.
		/// </summary>
		public static MemoryStream ReadFrame(int frameNo, string videofile)
		{
			var images = ReadFrames(new[] { frameNo }, videofile);
			if (images.Count == 0)
			{
				throw new Exception($@"Не удалось прочитать кадр {frameNo}.");
			}

			try
			{
				var image = images[0];
				var ms = new MemoryStream();
				image.Save(ms, _ici, _ep);
				image.Dispose();

				ms.Position = 0;
				return ms;
			}
			catch (Exception e)
			{
				throw new Exception($@"Не удалось прочитать кадр {frameNo}.\r\n{e.Message}");
			}
		}

		/// <summary>
		/// Wraps the frame's pixel memory without copying, so the bitmap is valid only while that
		/// buffer lives.
		/// </summary>
		unsafe private Bitmap SaveImage(AVFrame* pFrame, int width, int height, int currFrame)
		{
			IntPtr bitmapData = new IntPtr(pFrame->data0);
			var img = new Bitmap(width, height, pFrame->linesize[0], PixelFormat.Format24bppRgb, bitmapData);

			return img;
		}

		unsafe private static Bitmap SaveImage_s(AVFrame* pFrame, int width, int height, int currFrame)
		{
			// строки копируются: libgdiplus читает чужой 24-битный буфер как 32-битный
			var img = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			var bitmapData = img.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			for (var y = 0; y < height; y++)
			{
				// Source rows are linesize bytes apart and destination rows Stride bytes apart,
				// and width * 3 bytes are copied per row. For example, width 641 copies 1923 bytes
				// into a Stride of 1924.
				Buffer.MemoryCopy(pFrame->data0 + y * pFrame->linesize[0], (byte*)bitmapData.Scan0 + y * bitmapData.Stride, bitmapData.Stride, width * 3);
			}

			img.UnlockBits(bitmapData);

			return img;
		}

		/// <summary>
		/// Builds a temporary AVFrame holding only the plane pointer and row size, then
		/// JPEG-encodes it. The bytes are returned in an AllocHGlobal block; the caller owns it and
		/// must release it with FreeHGlobal, as ReadFramesParallel does.
		/// </summary>
		private static IntPtr Screenshot(sbyte* data0, int width, int height, int linesize, out uint size)
		{
			var frame = new AVFrame { data0 = data0 };
			frame.linesize[0] = linesize;

			using var img = SaveImage_s(&frame, width, height, 0);
			using var ms = new MemoryStream();
			img.Save(ms, _ici, _ep);

			size = (uint)ms.Length;
			var result = Marshal.AllocHGlobal((int)size);
			Marshal.Copy(ms.GetBuffer(), 0, result, (int)size);
			return result;
		}

		/// <summary>
		/// Opens the file in a Context that is disposed at once, then builds a FrameContext for
		/// each requested number. Frames whose pFrame is null are skipped, so the list can be
		/// shorter than frameNos.
		/// </summary>
		private static List<Bitmap> ReadFrames(int[] frameNos, string videofile)
		{
			var images = new List<Bitmap>();
			using (var c = new Context())
			{
				c.Open(videofile, true);
			}

			foreach (var frameNo in frameNos)
			{
				using var frameContext = new FrameContext(frameNo);
				if (frameContext.pFrame != null)
				{
					images.Add(SaveImage_s(frameContext.pFrame, frameContext.outWidth, frameContext.outHeigth, frameNo));
				}
			}

			return images;
		}

		public void CancelRead()
		{
			_ctsLoadVideo?.Cancel();
		}

		public void StartRead(string videofile, IProgress<NotifyImageEventArgs> framesProgress, int violFrameNo)
		{
			_ctsLoadVideo = new CancellationTokenSource();
			_ctLoadVideo = _ctsLoadVideo.Token;

			// The token is also passed to StartNew, so a cancel before the task starts stops it
			// from running. A cancellation exception thrown inside is caught and reported as an
			// Error state.
			Task.Factory.StartNew(() =>
			{
				try
				{
					var images = ReadFramesParallel(videofile, framesProgress, _ctLoadVideo);
					// This final FrameCount report carries the number of decoded images, which
					// overwrites the count reported earlier.
					framesProgress.Report(new NotifyImageEventArgs(images.Count, null, LoadImageState.FrameCount, null));
				}
				catch (Exception e)
				{
					framesProgress.Report(new NotifyImageEventArgs(0, null, LoadImageState.Error, e.Message));
				}
			}, _ctLoadVideo);
		}
	}
}
