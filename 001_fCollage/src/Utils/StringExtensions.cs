namespace fCollage.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// The number the text holds, or <paramref name="fallback"/> when it holds none.
        /// </summary>
        public static int ToInt(this string value, int fallback)
        {
            return int.TryParse(value, out int result) ? result : fallback;
        }
    }
}
