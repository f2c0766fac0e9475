/*
 * Draws a vertical gray rule down the middle of the view, with tick marks reaching to the left, as
 * one stroked path. Load must be called with the view's size to build the point list before OnDraw
 * replays it. Each tick is three points (center, left end, center), so consecutive ticks join
 * along the center line.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using System.Collections.Generic;
using PointF = System.Drawing.PointF;

namespace Turbo.Droid
{
    public class RankGrid : View
    {
        private List<PointF> _points;
        const int numLines = 20;

        Color color = Color.ParseColor("#828891");

        public RankGrid(Context context) : base(context)
        {
            Initialize();
        }

        public RankGrid(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public RankGrid(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {

        }

        // Map the width and height of view (as these should always be consistent)
        public void Load(float width, float height)
        {
            float verticalPadding = 15 * Resources.DisplayMetrics.Density;
            float middle = width / 2;
            float shortLine = 5 * Resources.DisplayMetrics.Density;
            // Twenty rows share the height minus the padding; half the padding sits above the
            // first tick and half below the last.
            float row = (height - verticalPadding) / numLines;

            _points = new List<PointF>();
            float yCoord = verticalPadding / 2;
            for (int i = 0; i < numLines; i++)
            {

                // Ticks 0 and 10, and the final tick added after the loop, are three times longer
                // than the others.
                float extendedLine = i == 0 || i == 10 ? shortLine * 3 : shortLine;
                // Points are path coordinates
                _points.Add(new PointF(middle, yCoord));
                _points.Add(new PointF((middle - extendedLine), yCoord));
                _points.Add(new PointF(middle, yCoord));

                // With height 430 and density 2, the padding is 30 and each row is 20, so ticks
                // fall at 15, 35, …, 395 and the final tick at 415.
                yCoord += row; 
            }
            // final row
            _points.Add(new PointF(middle, yCoord));
            _points.Add(new PointF((middle - shortLine * 3), yCoord));
            _points.Add(new PointF(middle, yCoord));

        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            Path path = new Path();
            path.MoveTo(_points[0].X, _points[0].Y);
            for (int i = 1; i < _points.Count; i++)
            {
                path.LineTo(_points[i].X, _points[i].Y);
            }
            Paint paint = new Paint() { Color = color };
            paint.StrokeWidth = 3F;
            paint.SetStyle(Paint.Style.Stroke);
            paint.AntiAlias = true;
            canvas.DrawPath(path, paint);
        }
    }
}
