// Plain stand-in for Android's android.graphics.Color as Mono.Android binds it (a struct holding an ARGB value), written from its callers in 002.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        int argb;

        public Color(int argb) { this.argb = argb; }

        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        public Color(int r, int g, int b, int a) { argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }

        public byte A
        {
            get => (byte) (argb >> 24);
            set => argb = (argb & 0x00ffffff) | value << 24;
        }

        public byte R
        {
            get => (byte) (argb >> 16);
            set => argb = (int) (argb & 0xff00ffff) | value << 16;
        }

        public byte G
        {
            get => (byte) (argb >> 8);
            set => argb = (int) (argb & 0xffff00ff) | value << 8;
        }

        public byte B
        {
            get => (byte) argb;
            set => argb = (int) (argb & 0xffffff00) | value;
        }

        public static implicit operator int(Color c) => c.argb;

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        /// <summary>"#RRGGBB" or "#AARRGGBB", as Android's Color.parseColor reads them.</summary>
        public static Color ParseColor(string colorString)
        {
            // Only the hex forms are read here; Android's parseColor also takes colour names such
            // as "red" or "gray", which this stub rejects with the same exception.
            if (colorString == null || colorString.Length < 7 || colorString[0] != '#'
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                throw new ArgumentException("Unknown color");
            if (colorString.Length == 7)
                value |= 0xff000000;
            else if (colorString.Length != 9)
                throw new ArgumentException("Unknown color");
            return new Color(unchecked((int) value));
        }

        public static Color Transparent => new Color(0);

        public static Color Black => new Color(unchecked((int) 0xff000000));

        public static Color White => new Color(unchecked((int) 0xffffffff));

        public static Color Gray => new Color(unchecked((int) 0xff888888));

        public override string ToString() => "Color [A=" + A + ", R=" + R + ", G=" + G + ", B=" + B + "]";
    }
}
