// Plain stand-in for Android's android.graphics Paint, Typeface, shaders, colour filters and Xfermodes, written from their callers in 002: a paint keeps what is set on it and measures text roughly.
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Paint", DoNotGenerateAcw = true)]
    public class Paint : Java.Lang.Object
    {
        public Paint() { }

        public bool AntiAlias { get; set; }

        public bool FilterBitmap { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// Kept apart from Color here; in Android the alpha is the colour's top byte, so setting
        /// either one changes the other.
        /// </summary>
        public int Alpha { get; set; } = 255;

        public float StrokeWidth { get; set; }

        public Cap StrokeCap { get; set; }

        public float TextSize { get; set; } = 12;

        Style style = Style.Fill;

        public Typeface Typeface { get; private set; }

        public void SetStyle(Style style) => this.style = style;

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        /// <summary>
        /// The shader, colour filter and transfer mode are handed back and not kept; Android stores
        /// each one on the paint for later drawing.
        /// </summary>
        public Shader SetShader(Shader shader) => shader;

        public ColorFilter SetColorFilter(ColorFilter filter) => filter;

        public Xfermode SetXfermode(Xfermode xfermode) => xfermode;

        /// <summary>No font is measured here: each character is taken as half the text size wide.</summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize / 2;

        public void GetTextBounds(string text, int start, int end, Rect bounds) =>
            bounds.Set(0, (int) -TextSize, (int) ((end - start) * TextSize / 2), 0);

        [Register("android/graphics/Paint$Style", DoNotGenerateAcw = true)]
        public sealed class Style : Java.Lang.Object
        {
            Style() { }

            public static Style Fill { get; } = new Style();

            public static Style Stroke { get; } = new Style();
        }

        [Register("android/graphics/Paint$Cap", DoNotGenerateAcw = true)]
        public sealed class Cap : Java.Lang.Object
        {
            Cap() { }

            public static Cap Butt { get; } = new Cap();

            public static Cap Round { get; } = new Cap();
        }
    }


    [Register("android/graphics/Typeface", DoNotGenerateAcw = true)]
    public class Typeface : Java.Lang.Object
    {
        Typeface(string path) { Path = path; }

        /// <summary>The asset the font came from.</summary>
        public string Path { get; }

        /// <summary>
        /// No asset is opened, so a missing path still gives a typeface; Android throws when the
        /// font asset is not found.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface(path);
    }

    [Register("android/graphics/Shader", DoNotGenerateAcw = true)]
    public class Shader : Java.Lang.Object
    {
        public Shader() { }

        [Register("android/graphics/Shader$TileMode", DoNotGenerateAcw = true)]
        public sealed class TileMode : Java.Lang.Object
        {
            TileMode() { }

            public static TileMode Clamp { get; } = new TileMode();

            public static TileMode Mirror { get; } = new TileMode();
        }
    }

    [Register("android/graphics/LinearGradient", DoNotGenerateAcw = true)]
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile) { }
    }

    [Register("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
    public class ColorFilter : Java.Lang.Object
    {
        public ColorFilter() { }
    }

    [Register("android/graphics/ColorMatrix", DoNotGenerateAcw = true)]
    public class ColorMatrix : Java.Lang.Object
    {
        public ColorMatrix() { }

        public void SetSaturation(float sat) { }
    }

    [Register("android/graphics/ColorMatrixColorFilter", DoNotGenerateAcw = true)]
    public class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter(ColorMatrix matrix) { }
    }

    [Register("android/graphics/Xfermode", DoNotGenerateAcw = true)]
    public class Xfermode : Java.Lang.Object
    {
        public Xfermode() { }
    }

    [Register("android/graphics/PorterDuffXfermode", DoNotGenerateAcw = true)]
    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode) { }
    }

    [Register("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
    public class PorterDuff : Java.Lang.Object
    {
        PorterDuff() { }

        [Register("android/graphics/PorterDuff$Mode", DoNotGenerateAcw = true)]
        public sealed class Mode : Java.Lang.Object
        {
            Mode() { }

            public static Mode Add { get; } = new Mode();

            public static Mode Multiply { get; } = new Mode();
        }
    }
}
