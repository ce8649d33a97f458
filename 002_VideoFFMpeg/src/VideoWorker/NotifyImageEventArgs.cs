/*
 * Immutable progress message from the frame reader to listeners. FrameNo holds a frame number or a
 * count, depending on State. LoadedImage is set only for Added reports.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

using VideoFFMpeg;

namespace VideoWorker
{
	public class NotifyImageEventArgs : EventArgs
	{
		public NotifyImageEventArgs(int frameNo, MemoryStream ms, LoadImageState state, string message)
		{
			FrameNo = frameNo;
			LoadedImage = ms;
			State = state;
			StateMessage = message;
		}

		public int FrameNo { get; }
		public MemoryStream LoadedImage { get; }
		public LoadImageState State { get; }
		public string StateMessage { get; }
	}
}
