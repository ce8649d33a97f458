/*
 * Wraps a VideoWorker read of one file and collects the frame image streams, keyed by frame
 * number. LoadVideo starts the background read. Reports come back through a Progress instance,
 * which posts them to the synchronization context captured at construction. ProgressReport stores
 * added frames, records the frame count and forwards each report to OnNewLoadEntry.
 * CancelLoadVideo sets a stop flag, cancels the worker and empties the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;

using VideoWorker;

namespace VideoFFMpeg
{
	public class LoadVideoInfo : IDisposable
	{
		private readonly Progress<NotifyImageEventArgs> _videoProgress;
		private readonly VideoWorker _videoReader;
		private bool _stop;
		public string Videofile { get; set; }
		public LoadVideoInfo(string videofile, VideoWorker videoReader, int violFrameNo)
		{
			Videofile = videofile;
			_videoReader = videoReader;
			ViolationFrameNo = violFrameNo;
			_videoProgress = new Progress<NotifyImageEventArgs>(ProgressReport);
			Images = new Dictionary<int, MemoryStream>();
		}

		public int ViolationFrameNo { get; }
		public Dictionary<int, MemoryStream> Images { get; }
		public int FrameCount { get; private set; }

		public void Dispose()
		{
			Images.Clear();
			GC.Collect();
		}

		public event EventHandler<NotifyImageEventArgs> OnNewLoadEntry;

		public void LoadVideo(int violFrameNo)
		{
			_videoReader.StartRead(Videofile, _videoProgress, violFrameNo);
		}

		public void CancelLoadVideo()
		{
			_stop = true;
			_videoReader.CancelRead();
			Images.Clear();
		}

		private void ProgressReport(NotifyImageEventArgs entry)
		{
			if (_stop)
			{
				// After cancellation, late reports drop every subscriber and are discarded, so
				// nothing refills Images once it has been cleared.
				OnNewLoadEntry = null;
				return;
			}

			if (entry.State == LoadImageState.Added)
			{
				// Dictionary.Add throws if the same frame number is reported twice.
				Images.Add(entry.FrameNo, entry.LoadedImage);
			}

			if (entry.State == LoadImageState.FrameCount)
			{
				FrameCount = entry.FrameNo;
			}

			RaiseNewLoadEntry(entry);
		}

		private void RaiseNewLoadEntry(NotifyImageEventArgs entry)
		{
			OnNewLoadEntry?.Invoke(this, entry);
		}
	}
}
