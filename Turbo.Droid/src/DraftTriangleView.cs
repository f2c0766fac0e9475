/*
 * Draws a white filled shape across the lower screen whose top edge slopes upward from left to
 * right. Its corners are computed once from the display size, not the view's own size, and are
 * used as canvas coordinates.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;


namespace Turbo.Droid
{
	public class DraftTriangleView : View
	{
		System.Drawing.PointF[] _points;

		public DraftTriangleView(Context context) : base(context)
		{
			Initialize();
		}

		public DraftTriangleView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public DraftTriangleView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			float movementBalance = 50;

			float screenWidth = Resources.DisplayMetrics.WidthPixels;
			float screenHeight = Resources.DisplayMetrics.HeightPixels;

			// Left and right heights of the top edge, each moved down by 50 dp; on a 1920 px tall
			// screen at density 3 they come to 1036.8 + 150 = 1186.8 and 268.8 + 150 = 418.8.
			float yPointOne = screenHeight * 0.54f + movementBalance * Resources.DisplayMetrics.Density;
			float yPointTwo = screenHeight * 0.14f + movementBalance * Resources.DisplayMetrics.Density;

			_points = new System.Drawing.PointF[5];

			_points[0] = new System.Drawing.PointF(0f, screenHeight);
			_points[1] = new System.Drawing.PointF(0f, yPointOne);
			_points[2] = new System.Drawing.PointF(screenWidth, yPointTwo);
			_points[3] = new System.Drawing.PointF(screenWidth, screenHeight);
			// The last point repeats the first, so the line segments close the outline back at the
			// bottom-left corner.
			_points[4] = new System.Drawing.PointF(0f, screenHeight);
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			var path = new Path();
			path.MoveTo(_points[0].X, _points[0].Y);
			for (int i = 1; i < _points.Length; i++)
			{
				path.LineTo(_points[i].X, _points[i].Y);
			}

			var paint = new Android.Graphics.Paint
			{
				Color = Android.Graphics.Color.White
			};
			paint.SetStyle(Paint.Style.Fill);
			paint.AntiAlias = true;
			canvas.DrawPath(path, paint);
		}
	}
}
