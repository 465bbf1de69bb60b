using System;

namespace GrapeCity.ActiveReports.Blazor.Viewer
{
    /// <summary>
    /// An RGBA color whose channels are meant to be 0-255. The constructor does not check this
    /// range.
    /// </summary>
    public class Color
    {
        public int R { get; }

        public int G { get; }

        public int B { get; }

        public int A { get; }

        public Color(int r, int g, int b, int a = 255)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>
        /// Lets a hex string be assigned where a Color is expected. It throws the same
        /// ArgumentException as FromHEX.
        /// </summary>
        public static implicit operator Color(string color)
        {
            return FromHEX(color);
        }

        public static Color FromHEX(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                throw new ArgumentException("Input HEX color string is empty.");
            }

            try
            {
                // Only "RRGGBB" and "AARRGGBB" are read; a shorthand such as "#FFF" is invalid.
                // Hex digits above 7FFFFFFF parse to a negative int. The masks below still pull
                // out each byte.
                var digits = color.Replace("#", "");
                if (digits.Length != 6 && digits.Length != 8)
                {
                    throw new FormatException();
                }
                var hex = Convert.ToInt32(digits, 16);
                var a = (hex >> 24) & 0xFF;
                var r = (hex >> 16) & 0xFF;
                var g = (hex >> 8) & 0xFF;
                var b = hex & 0xFF;

                // Six digits become opaque. For example, "#80FF0000" gives alpha 128 from the top
                // byte.
                return digits.Length == 6
                    ? new Color(r, g, b, 255)
                    : new Color(r, g, b, a);
            }
            catch (Exception)
            {
                throw new ArgumentException("Invalid HEX color format.");
            }
        }
    }
}
