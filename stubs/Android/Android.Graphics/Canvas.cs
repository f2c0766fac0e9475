// Plain stand-in for Android's android.graphics Canvas, Bitmap and BitmapFactory, written from their callers in 002: nothing is drawn, a bitmap keeps only its size.
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Canvas", DoNotGenerateAcw = true)]
    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap bitmap;

        public Canvas() { }

        public Canvas(Bitmap bitmap) { this.bitmap = bitmap; }

        public int Width => bitmap?.Width ?? 0;

        public int Height => bitmap?.Height ?? 0;

        public void DrawColor(Color color) { }

        public void DrawRGB(int r, int g, int b) { }

        public void DrawPaint(Paint paint) { }

        public void DrawPath(Path path, Paint paint) { }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }

        public void DrawOval(RectF oval, Paint paint) { }

        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }

        public void DrawText(string text, float x, float y, Paint paint) { }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) { }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }

        public bool ClipPath(Path path) => true;

        /// <summary>
        /// Always 1, with nothing saved; in Android the count grows with each Save not yet
        /// restored, and RestoreToCount here ignores it.
        /// </summary>
        public int Save() => 1;

        public void RestoreToCount(int saveCount) { }

        public void Scale(float sx, float sy) { }
    }

    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// Any size is taken here, zero or negative included; Android throws
        /// IllegalArgumentException when width or height is not positive.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);

        public bool IsRecycled { get; private set; }

        public void Recycle() => IsRecycled = true;

        /// <summary>Writes nothing: no pixels are kept.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream) => true;

        [Register("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
        public sealed class Config : Java.Lang.Object
        {
            Config() { }

            public static Config Argb8888 { get; } = new Config();
        }

        [Register("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }

            public static CompressFormat Png { get; } = new CompressFormat();
        }

        internal static Bitmap OfSize(int width, int height) => new Bitmap(width, height);
    }

    public static class BitmapFactory
    {
        /// <summary>Images are not read: a resource decodes to a 1 x 1 bitmap.</summary>
        public static Bitmap DecodeResource(Resources res, int id) => Bitmap.OfSize(1, 1);
    }
}
