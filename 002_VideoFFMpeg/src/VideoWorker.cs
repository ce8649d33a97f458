using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using VideoWorker;

namespace VideoFFMpeg
{
	public unsafe partial class VideoWorker : IDisposable
	{
		private static bool _init;
		private static ImageCodecInfo _ici;
		private static EncoderParameters _ep;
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
					InteropHelper.RegisterLibrariesSearchPath($@"FFmpeg/bin/{(Environment.Is64BitProcess ? "x64" : "x86")}");
					break;

				case PlatformID.Unix:
				case PlatformID.MacOSX:
					InteropHelper.RegisterLibrariesSearchPath(Environment.GetEnvironmentVariable(InteropHelper.LD_LIBRARY_PATH));
					break;
			}

			// register all codecs, demux and protocols
			ffmpeg.av_register_all();
			_init = true;
		}

		private static void InitCodec()
		{
			_ici = ImageCodecInfo.GetImageEncoders().FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
			_ep = new EncoderParameters();

			// Создаем объект Encoder.
			var myEncoder = Encoder.Quality;

			// Создаем объект EncoderParameter для объекта Encoder.
			_ep.Param[0] = new EncoderParameter(myEncoder, 70L);
		}

		~VideoWorker()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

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

		unsafe private Bitmap SaveImage(AVFrame* pFrame, int width, int height, int currFrame)
		{
			IntPtr bitmapData = new IntPtr(pFrame->data0);
			var img = new Bitmap(width, height, pFrame->linesize[0], PixelFormat.Format24bppRgb, bitmapData);

			return img;
		}

		unsafe private static Bitmap SaveImage_s(AVFrame* pFrame, int width, int height, int currFrame)
		{
			IntPtr bitmapData = new IntPtr(pFrame->data0);
			var img = new Bitmap(width, height, pFrame->linesize[0], PixelFormat.Format24bppRgb, bitmapData);

			return img;
		}

		public void CancelRead()
		{
			_ctsLoadVideo?.Cancel();
		}

		public void StartRead(string videofile, IProgress<NotifyImageEventArgs> framesProgress, int violFrameNo)
		{
			_ctsLoadVideo = new CancellationTokenSource();
			_ctLoadVideo = _ctsLoadVideo.Token;

			Task.Factory.StartNew(() =>
			{
				try
				{
					var images = ReadFramesParallel(videofile, framesProgress);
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
