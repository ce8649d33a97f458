/*
 * Integration tests of VideoFFMpeg against a real ffmpeg executable. The constructor generates a
 * small test video in a fresh temporary folder, decodes it with ffmpeg to raw BGR24 bytes as the
 * reference, and initialises VideoWorker; Dispose deletes the folder. Each JPEG the library
 * produces is matched to its nearest reference frame by mean byte difference, so the checks hold
 * despite JPEG loss. Reports are collected by pumping a private QueueContext on the test thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using VideoFFMpeg;
using VideoWorker;
using Xunit;

namespace Tests
{
    public class VideoFFMpegTests : IDisposable
    {
        /// <summary>
        /// The reference holds 10 × 64 × 48 × 3 = 92160 bytes; at rate 10, ten frames last one
        /// second.
        /// </summary>
        private const int Width = 64, Height = 48, Frames = 10;
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "VideoFFMpegTests_" + Guid.NewGuid().ToString("N"));
        private readonly string _video;
        private readonly byte[] _expected;

        public VideoFFMpegTests()
        {
            Directory.CreateDirectory(_dir);
            _video = Path.Combine(_dir, "video.mp4");
            string raw = Path.Combine(_dir, "frames.raw");
            // the hue turns from frame to frame, so that neighbouring frames differ clearly
            Ffmpeg($"-f lavfi -i testsrc=size={Width}x{Height}:rate=10,hue=H=PI*t -frames:v {Frames} -pix_fmt yuv420p \"{_video}\"");
            // The reference is decoded from the mp4 rather than from the generator, so it carries
            // the same compression loss as the library's frames.
            Ffmpeg($"-i \"{_video}\" -f rawvideo -pix_fmt bgr24 \"{raw}\"");
            _expected = File.ReadAllBytes(raw);
            VideoFFMpeg.VideoWorker.Init();
        }

        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void LoadVideo_ReportsEachFrameOnceAsJpeg()
        {
            List<NotifyImageEventArgs> reports = Load(_video, out LoadVideoInfo info);

            // The first three reports are Info, FrameCount with the total, then Started. Next
            // comes one Added per frame in any order, and FrameCount comes last: 10 + 4 = 14
            // reports.
            Assert.Equal(new[] { LoadImageState.Info, LoadImageState.FrameCount, LoadImageState.Started }, reports.Take(3).Select(r => r.State).ToArray());
            Assert.Equal(Frames, reports[1].FrameNo);
            Assert.Equal(LoadImageState.FrameCount, reports.Last().State);
            Assert.Equal(Frames, reports.Last().FrameNo);
            Assert.Equal(Frames + 4, reports.Count);
            // Added frame numbers run 0 to 9, each exactly once.
            Assert.Equal(Enumerable.Range(0, Frames), reports.Where(r => r.State == LoadImageState.Added).Select(r => r.FrameNo).OrderBy(n => n));
            Assert.Equal(Frames, info.FrameCount);
            foreach (KeyValuePair<int, MemoryStream> image in info.Images)
                Assert.Equal(image.Key, ClosestFrame(image.Value));
        }

        [Fact]
        public void ReadFrame_ReturnsThatFrameAsJpeg()
        {
            // Frame 7 counts from zero, so it is the eighth frame.
            using (MemoryStream jpeg = VideoFFMpeg.VideoWorker.ReadFrame(7, _video))
                Assert.Equal(7, ClosestFrame(jpeg));
        }

        [Fact]
        public void ReadFrame_PastTheEnd_Throws()
        {
            // Frame 10 is one past the last index, 9.
            Exception e = Assert.Throws<Exception>(() => VideoFFMpeg.VideoWorker.ReadFrame(Frames, _video));
            Assert.Equal($"Не удалось прочитать кадр {Frames}.", e.Message);
        }

        [Fact]
        public void LoadVideo_NotAVideo_ReportsError()
        {
            string file = Path.Combine(_dir, "notes.mp4");
            // The file keeps a video extension, so only its content can make the load fail.
            File.WriteAllText(file, "это не видео");

            List<NotifyImageEventArgs> reports = Load(file, out _);

            Assert.Equal(LoadImageState.Info, reports[0].State);
            Assert.Equal(LoadImageState.Error, reports.Last().State);
            Assert.Contains(file, reports.Last().StateMessage);
            // Only Info and Error: nothing follows the failure.
            Assert.Equal(2, reports.Count);
        }

        [Fact]
        public void CancelLoadVideo_StopsTheReports()
        {
            var context = new QueueContext();
            // The context is current only while LoadVideoInfo is built, then cleared so it does
            // not stay current for later tests on this thread.
            SynchronizationContext.SetSynchronizationContext(context);
            var info = new LoadVideoInfo(_video, new VideoFFMpeg.VideoWorker(), 0);
            SynchronizationContext.SetSynchronizationContext(null);
            var reports = new List<NotifyImageEventArgs>();
            info.OnNewLoadEntry += (s, e) =>
            {
                reports.Add(e);
                // Cancels at the first Added report.
                if (e.State == LoadImageState.Added) info.CancelLoadVideo();
            };

            info.LoadVideo(0);
            // Pumps at most 14 reports. A 30-second TryTake timeout ends the loop if reports stop.
            for (int i = 0; i < Frames + 4 && context.Queue.TryTake(out Action report, 30000); i++)
                report();

            Assert.Equal(LoadImageState.Added, reports.Last().State);
            // Info, FrameCount, Started and one Added make 4. The test expects no later reports
            // and no kept images after the cancel.
            Assert.Equal(4, reports.Count);
            Assert.Empty(info.Images);
        }

        [Fact]
        public void CancelRead_StopsDecodingTheRestOfTheFrames()
        {
            // A longer video, so decoding is still running when the cancel arrives.
            const int frames = 100;
            string video = Path.Combine(_dir, "long.mp4");
            Ffmpeg($"-f lavfi -i testsrc=size={Width}x{Height}:rate=25 -frames:v {frames} -pix_fmt yuv420p \"{video}\"");
            var context = new QueueContext();
            SynchronizationContext.SetSynchronizationContext(context);
            var reports = new List<NotifyImageEventArgs>();
            // Progress<T> captures the current context when it is built, so its reports are posted
            // into this queue.
            var progress = new Progress<NotifyImageEventArgs>(reports.Add);
            SynchronizationContext.SetSynchronizationContext(null);
            var worker = new VideoFFMpeg.VideoWorker();

            worker.StartRead(video, progress, 0);
            while (!(reports.LastOrDefault()?.State == LoadImageState.Error
                     || reports.Any(r => r.State == LoadImageState.Started) && reports.Last().State == LoadImageState.FrameCount)
                   && context.Queue.TryTake(out Action report, 30000))
            {
                report();
                if (reports.Last().State == LoadImageState.Added) worker.CancelRead();
            }

            // At least one frame is reported, and no more than half of the 100, leaving room for
            // frames already under way when the cancel arrives.
            Assert.InRange(reports.Count(r => r.State == LoadImageState.Added), 1, frames / 2);
        }

        /// <summary>Loads as a Windows Forms program does: the reports arrive one at a time on the thread that made LoadVideoInfo.</summary>
        private static List<NotifyImageEventArgs> Load(string file, out LoadVideoInfo info)
        {
            var context = new QueueContext();
            // The previous context is saved and restored, so only LoadVideoInfo's construction
            // sees QueueContext.
            SynchronizationContext old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            info = new LoadVideoInfo(file, new VideoFFMpeg.VideoWorker(), 0);
            SynchronizationContext.SetSynchronizationContext(old);

            var reports = new List<NotifyImageEventArgs>();
            info.OnNewLoadEntry += (s, e) => reports.Add(e);
            info.LoadVideo(0);
            // Stops on Error, or on a FrameCount seen after Started, since the first FrameCount
            // precedes Started.
            while (!(reports.LastOrDefault()?.State == LoadImageState.Error
                     || reports.Any(r => r.State == LoadImageState.Started) && reports.Last().State == LoadImageState.FrameCount)
                   && context.Queue.TryTake(out Action report, 30000))
                report();
            return reports;
        }

        /// <summary>The number of the ffmpeg-decoded frame that the JPEG shows.</summary>
        private int ClosestFrame(Stream jpeg)
        {
            using (var bitmap = new Bitmap(jpeg))
            {
                Assert.Equal(ImageFormat.Jpeg, bitmap.RawFormat);
                Assert.Equal(new Size(Width, Height), bitmap.Size);
                // One row is 64 × 3 = 192 bytes, and one frame is 192 × 48 = 9216 bytes.
                int row = Width * 3, size = row * Height;
                var pixels = new byte[size];
                // Format24bppRgb keeps bytes in B, G, R order in memory, matching the bgr24
                // reference.
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * row, row);
                bitmap.UnlockBits(data);

                // diffs[k] is the mean absolute byte difference from reference frame k, which
                // starts at offset k × 9216.
                double[] diffs = Enumerable.Range(0, Frames)
                    .Select(k => Enumerable.Range(0, size).Average(i => Math.Abs(pixels[i] - _expected[k * size + i])))
                    .ToArray();
                // A mean difference under 8 out of 255 counts as the same picture.
                Assert.True(diffs.Min() < 8, $"no frame is like the JPEG: {string.Join(", ", diffs)}");
                return Array.IndexOf(diffs, diffs.Min());
            }
        }

        private static void Ffmpeg(string arguments)
        {
            // -v error prints only errors and -y overwrites output. With UseShellExecute off,
            // ffmpeg is found on PATH and started directly.
            using (Process process = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                // Any non-zero exit code fails the test.
                Assert.Equal(0, process.ExitCode);
            }
        }

        private class QueueContext : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));
        }
    }
}
