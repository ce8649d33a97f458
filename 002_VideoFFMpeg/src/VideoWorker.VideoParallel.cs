/*
 * Decodes every frame of a video in parallel into JPEG streams and reports progress as it goes.
 * The file is first opened once, only to read the frame count. The loop then keeps up to 12 tasks
 * running; each builds a FrameContext for one frame number, encodes it through Screenshot and
 * stores the result under a lock. The outer loop polls for finished tasks, prunes them and checks
 * the cancellation token. It ends once every frame has been scheduled and no task is left.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

using VideoWorker;

namespace VideoFFMpeg
{
	unsafe public partial class VideoWorker
	{
		/// <summary>
		/// Pairs a frame number with a second value; here that value is the output width of a
		/// finished frame.
		/// </summary>
		private class FrameEntry<T, U>
		{
			public FrameEntry(T framNo, U frame)
			{
				this.framNo = framNo;
				this.frame = frame;
			}
			public T framNo;
			public U frame;
		}

		private static Dictionary<int, MemoryStream> ReadFramesParallel(string videofile, IProgress<NotifyImageEventArgs> framesProgress, CancellationToken ct)
		{
			var images = new Dictionary<int, MemoryStream>();
			List<Task<int>> lstTasks = new List<Task<int>>();

			int frameCount;
			framesProgress.Report(new NotifyImageEventArgs(0, null, LoadImageState.Info, "Считывание информации о видеофайле."));
			using (var c = new Context())
			{
				c.Open(videofile, true);

				frameCount = c.GetFramesCount();
			}

			framesProgress.Report(new NotifyImageEventArgs(frameCount, null, LoadImageState.FrameCount, string.Empty));
			framesProgress.Report(new NotifyImageEventArgs(0, null, LoadImageState.Started, @"Поток загрузки кадров запущен."));

			var curr = 0;

			var decodedFrames = new List<IntPtr>();
			var currentFrames = new List<FrameEntry<int, int>>();
			while (lstTasks.Count > 0 || curr < frameCount)
			{
				ct.ThrowIfCancellationRequested();
				// Refills the pool up to 12 tasks. curr is incremented before the lambda is built,
				// so each task captures its own frame number.
				while (curr < frameCount && lstTasks.Count < 12)
				{

					var currFrame = curr++;
					lock (decodedFrames)
					if (currentFrames.Any(m => m.framNo == currFrame))
					{
						continue;
					}

					lstTasks.Add(Task.Factory.StartNew(() =>
					{
						using var frameContext = new FrameContext(currFrame);

						uint size;
						var img = Screenshot(frameContext.pFrame->data0,
							frameContext.outWidth,
							frameContext.outHeigth,
							frameContext.pFrame->linesize[0],
							out size
						);

						// SetLength makes the stream length exactly the JPEG size before the
						// unmanaged bytes are copied into its buffer. The native block is freed
						// right after.
						var ms = new MemoryStream((int)size);
						ms.SetLength(size);
						Marshal.Copy(img, ms.GetBuffer(), 0, (int)size);
						Marshal.FreeHGlobal(img);

						lock (decodedFrames)
						{
							currentFrames.Add(new FrameEntry<int, int>(currFrame, frameContext.outWidth));
							images.Add(currFrame, ms);
							framesProgress.Report(new NotifyImageEventArgs(currFrame, ms, LoadImageState.Added, string.Empty));
						}

						return 1;
					}, TaskCreationOptions.PreferFairness));
				}

				// Waits at most 25 ms, so the loop also wakes to check cancellation. Finished
				// tasks are removed from the end backwards so the remaining indexes stay valid.
				Task.WaitAny(lstTasks.ToArray(), 25);
				for (var i = lstTasks.Count - 1; i >= 0; i--)
				{
					if (lstTasks[i].IsCompleted)
					{
						lstTasks.RemoveAt(i);
					}
				}
			}

			return images;
		}
	}
}
