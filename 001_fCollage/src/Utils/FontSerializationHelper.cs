/*
 * Writes a font as "name;size;style" with an invariant size, e.g. "Tahoma;10.5;Bold, Italic",
 * and makes the font back from it.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace fCollage.Utils
{
    public static class FontSerializationHelper
    {
        public static string ToString(Font font)
        {
            return $"{font.Name};{font.Size.ToString(CultureInfo.InvariantCulture)};{font.Style}";
        }

        public static Font FromString(string value)
        {
            string[] parts = value.Split(';');
            return new Font(parts[0], float.Parse(parts[1], CultureInfo.InvariantCulture),
                (FontStyle)Enum.Parse(typeof(FontStyle), parts[2]));
        }
    }
}
