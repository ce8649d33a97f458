/*
 * Mirrors a native chapter: its id, start and end in time_base units, and metadata.
 */
namespace VideoFFMpeg
{
    unsafe public struct AVChapter
    {
        public int id;

        public AVRational time_base;

        public long start;

        public long end;

        public AVDictionary* metadata;
    }
}
