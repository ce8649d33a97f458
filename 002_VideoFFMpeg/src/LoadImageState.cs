/*
 * Kinds of load report: Info, FrameCount, Started, Added per frame, Error.
 */
namespace VideoFFMpeg
{
	public enum LoadImageState
	{
		Info,
		FrameCount,
		Started,
		Added,
		Error
	}
}
