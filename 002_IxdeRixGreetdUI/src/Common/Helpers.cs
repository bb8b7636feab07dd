using System;
using System.Linq;

namespace IxdeRix.Greetd.UI.Common
{
    public static class Helpers
    {
        /// <summary>
        /// A darker shade of a "#RRGGBB" colour for the mouse-over, each channel at four fifths:
        /// "#008000" gives "#006600".
        /// </summary>
        public static string HoverColor(string color) =>
            "#" + string.Concat(Enumerable.Range(0, 3)
                .Select(i => (Convert.ToInt32(color.Substring(1 + 2 * i, 2), 16) * 4 / 5).ToString("X2")));

        /// <summary>
        /// The character of a hex code point, e.g. "E77B" for an icon font's glyph.
        /// </summary>
        public static string UnicodeToChar(string code) => char.ConvertFromUtf32(Convert.ToInt32(code, 16));
    }
}
