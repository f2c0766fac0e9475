/*
 * Draws a translucent filled polygon whose top edge slopes upward from left to right, covering the
 * lower part of the view. LoadTriangle must run first: it computes the corner points from the
 * given size and then invalidates. OnDraw only replays those stored points as one closed path.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using PointF = System.Drawing.PointF;

namespace Turbo.Droid
{
    public class GameplayTriangleView : View
    {
        private PointF[] _points;

        Color color = Color.Black;

        public GameplayTriangleView(Context context) : base(context)
        {
            Initialize();
        }

        public GameplayTriangleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public GameplayTriangleView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {

        }

        // Map the width and height of view (as these should always be consistent)
        // Each triangle point is mapped to an exact point on the screen.
        public void LoadTriangle(float width, float height, float BottomPortion = 0.72f)
        {
            // The left edge starts at BottomPortion of the height plus 50dp converted to pixels;
            // for height 800 and density 2 that is 576 + 100 = 676.
            float ShadowExtension = 50f; // The coordinates refer to the graphic inclusive of the shadow
            float bottomPoint = height * BottomPortion + ShadowExtension * Resources.DisplayMetrics.Density;
            float degrees = 36;
            // Holds 36 degrees converted to radians, the angle whose tangent sets the slope of the
            // top edge.
            double tangent = ((System.Math.PI / 180) * (degrees));
            double verticalOffset = width * System.Math.Tan(tangent);
            // Points run bottom-left, top of the left edge, top of the right edge, bottom-right,
            // then back to bottom-left. The right top sits width·tan(36°) above the left one, so
            // width 400 gives about 290.6 and y ≈ 676 − 290.6 = 385.4.
            _points = new PointF[]
            {
                new PointF(0, height),
                new PointF(0, (float)bottomPoint),
                new PointF(width, height - (height - (float)bottomPoint) - (float)verticalOffset),
                new PointF(width, height),
                new PointF(0, height)
            };

            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            Path path = new Path();
            path.MoveTo(_points[0].X, _points[0].Y);
            for (int i = 1; i < _points.Length; i++)
            {
                path.LineTo(_points[i].X, _points[i].Y);
            }
            Paint paint = new Paint() { Color = color };
            paint.Alpha = 148; // 58% opacity
            paint.SetStyle(Paint.Style.Fill);
            paint.AntiAlias = true;
            canvas.DrawPath(path, paint);
        }
    }
}
