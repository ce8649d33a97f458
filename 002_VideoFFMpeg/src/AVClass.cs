/*
 * Mirrors a native class descriptor with its name, option table and category. Its callbacks are
 * untyped IntPtr fields, so calling one needs a delegate built by hand. Field order must match the
 * native layout.
 */
using System;

namespace VideoFFMpeg
{
    unsafe public struct AVClass
    {
        public sbyte* class_name;

        public IntPtr item_name;

        public AVOption* option;

        public int version;

        public int log_level_offset_offset;

        public int parent_log_context_offset;

        public IntPtr child_next;

        public IntPtr child_class_next;

        public AVClassCategory category;

        public IntPtr get_category;

        public IntPtr query_ranges;
    }
}
