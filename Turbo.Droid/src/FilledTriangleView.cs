/*
 * Fills a shape whose top edge slants up from left to right, sized from the whole display rather
 * than from the view's own bounds. LoadTriangle stores a color and the corner points, and OnDraw
 * joins the points into a path and fills it, so every constructor calls LoadTriangle before any
 * draw.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using PointF = System.Drawing.PointF;

namespace Turbo.Droid
{
	public class FilledTriangleView : View
	{
		PointF[] _points;

		public Color color = Color.White;

		public FilledTriangleView(Context context) : base(context)
		{
			Initialize();
		}

		public FilledTriangleView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public FilledTriangleView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		private void Initialize()
		{
			LoadTriangle(Color.White);
		}

		/// <summary>
		/// Only stores the values and does not invalidate, so a view already on screen changes on
		/// its next redraw.
		/// </summary>
		public void LoadTriangle(Color c, float BottomPortion = 0.78f)
		{
			color = c;

			var extraHeight = 50.0f;
			var width = Resources.DisplayMetrics.WidthPixels;
			var height = Resources.DisplayMetrics.HeightPixels;

			// Example: a 1920-pixel-high display with density 3 and the default 0.78 gives 1497.6
			// + 150 = 1647.6, the left corner's y.
			var negitiveBottomSpace = height * BottomPortion + extraHeight * Resources.DisplayMetrics.Density;

			// calculate the right side of the triangle hight
			var degrees = 36.0;
			var radians = (System.Math.PI / 180) * degrees;
			// On a 1080-pixel-wide display this rise is about 785, so the right corner sits near y
			// 863.
			var bottomRightDelta = width * System.Math.Tan(radians);

			_points = new PointF[] {
				new PointF (0.0f, height), // Front left ---  2---4
				new PointF (0.0f, (float)negitiveBottomSpace), // 1
				new PointF (width, (float)(height - (height - negitiveBottomSpace) - bottomRightDelta)), // 2-----3
				new PointF (width, height), // Front right---
				new PointF (0.0f, height),  //    left---right
			};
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

			var paint = new Paint
			{
				Color = color
			};
			paint.SetStyle(Paint.Style.Fill);

			paint.AntiAlias = true;

			canvas.DrawPath(path, paint);
		}
	}
}
