/*
 * Computes a perceived brightness in the range 0 to 1 from a six-digit hex color, weighting red,
 * green and blue by 0.299, 0.587 and 0.114.
 */
using System;
using System.Globalization;

namespace Turbo {
    public static class ColorsShared {
        public static double Brightness(string rgbHex) {
            rgbHex = rgbHex.Replace("#", "");
            // After every '#' is removed, any length other than six returns 0 and no parsing is
            // done.
            if(rgbHex.Length != 6)
                return 0;
            var r = int.Parse(rgbHex.Substring(0, 2), NumberStyles.HexNumber);
            var g = int.Parse(rgbHex.Substring(2, 2), NumberStyles.HexNumber);
            var b = int.Parse(rgbHex.Substring(4, 2), NumberStyles.HexNumber);
            //from http://www.w3.org/WAI/ER/WD-AERT/#color-contrast
            var rf = r / (double)255;
            var gf = g / (double)255;
            var bf = b / (double)255;
            // For example, #FF0000 gives sqrt(0.299), about 0.547, and #FFFFFF gives 1.
            return Math.Sqrt(0.299 * rf * rf + 0.587 * gf * gf + 0.114 * bf * bf);
        }
    }
}
