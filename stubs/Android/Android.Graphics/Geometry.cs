// Plain stand-in for Android's android.graphics Point, PointF, Rect, RectF, Path and Matrix, written from their callers in 002: they keep their values; a path keeps nothing since nothing is drawn.
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Point", DoNotGenerateAcw = true)]
    public class Point : Java.Lang.Object
    {
        public Point() { }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public void Set(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    [Register("android/graphics/PointF", DoNotGenerateAcw = true)]
    public class PointF : Java.Lang.Object
    {
        public PointF() { }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    [Register("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed class Rect : Java.Lang.Object
    {
        public Rect() { }

        public Rect(int left, int top, int right, int bottom) => Set(left, top, right, bottom);

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public int CenterX() => (Left + Right) >> 1;

        public int CenterY() => (Top + Bottom) >> 1;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
    }

    [Register("android/graphics/RectF", DoNotGenerateAcw = true)]
    public class RectF : Java.Lang.Object
    {
        public RectF() { }

        public RectF(float left, float top, float right, float bottom) => Set(left, top, right, bottom);

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    [Register("android/graphics/Path", DoNotGenerateAcw = true)]
    public class Path : Java.Lang.Object
    {
        public Path() { }

        public void MoveTo(float x, float y) { }

        public void LineTo(float x, float y) { }

        public void Close() { }

        public void Reset() { }

        public void AddCircle(float x, float y, float radius, Direction dir) { }

        [Register("android/graphics/Path$Direction", DoNotGenerateAcw = true)]
        public sealed class Direction : Java.Lang.Object
        {
            Direction() { }

            public static Direction Ccw { get; } = new Direction();
        }
    }

    [Register("android/graphics/Matrix", DoNotGenerateAcw = true)]
    public class Matrix : Java.Lang.Object
    {
        public Matrix() { }

        /// <summary>
        /// Both post-operations are ignored and return true, so this matrix holds nothing, while
        /// Android's concatenates the scale or translation onto it.
        /// </summary>
        public bool PostScale(float sx, float sy) => true;

        public bool PostTranslate(float dx, float dy) => true;
    }
}
