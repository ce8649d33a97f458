/*
 * Console example: loads a video's information with its reports delivered to Main, prints each
 * report, then writes the middle frame as a JPEG beside the video. QueueContext is made current
 * before LoadVideoInfo is created, and the foreach drains its queue until adding ends.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;

namespace VideoFFMpeg.Example
{
	// Отчёты загрузки приходят по одному в поток Main, как в программе Windows Forms.
	internal class QueueContext : SynchronizationContext
	{
		public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

		public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));
	}

	internal static class Program
	{
		private static void Main(string[] args)
		{
			Console.OutputEncoding = new UTF8Encoding(false);
			var videofile = args[0];
			var context = new QueueContext();
			SynchronizationContext.SetSynchronizationContext(context);

			using var worker = new VideoWorker();
			using var info = new LoadVideoInfo(videofile, worker, 0);
			var started = false;
			info.OnNewLoadEntry += (sender, e) =>
			{
				Console.WriteLine($"{e.State} {e.FrameNo} {e.StateMessage}");
				started |= e.State == LoadImageState.Started;
				// A FrameCount report also comes before Started, so only a FrameCount seen after
				// Started ends the loop.
				if (e.State == LoadImageState.Error || started && e.State == LoadImageState.FrameCount)
				{
					context.Queue.CompleteAdding();
				}
			};

			info.LoadVideo(0);
			foreach (var report in context.Queue.GetConsumingEnumerable())
			{
				report();
			}

			Console.WriteLine($"Кадров: {info.FrameCount}");
			if (info.FrameCount > 0)
			{
				var jpeg = Path.ChangeExtension(videofile, ".jpg");
				// With 10 frames this reads frame 5, counting from zero.
				using var frame = VideoWorker.ReadFrame(info.FrameCount / 2, videofile);
				File.WriteAllBytes(jpeg, frame.ToArray());
				Console.WriteLine($"Кадр {info.FrameCount / 2} записан в {jpeg}");
			}
		}
	}
}
