using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Util;

namespace Turbo.Droid
{
	/// <summary>
	/// Line that grows from one chart point to the next over 35 draw steps.
	/// </summary>
	public class AthleteStatsLine : View
	{

		Paint paint;
		Rect location1;
		Rect location2;

		int startX;
		int startY;
		int endX;
		int endY;

		float currentX;
		float currentY;

		public AthleteStatsLine(Context context, Rect loc1, Rect loc2) : base(context)
		{
			var density = context.Resources.DisplayMetrics.Density;

			location1 = loc1;
			location2 = loc2;

			// Both rectangles are assumed to be the same size, so one radius centres both ends.
			int radius = (int)(location1.Width() / 2);

			startX = location1.Left + radius;
			startY = location1.Top + radius;

			currentX = startX;
			currentY = startY;

			endX = location2.Left + radius;
			endY = location2.Top + radius;

			paint = new Paint();
			paint.Color = Color.Rgb(255, 255, 255);
			paint.AntiAlias = true;
			paint.StrokeWidth = 6;
			paint.SetStyle(Paint.Style.Stroke);
		}

		protected override void OnDraw(Canvas canvas)
		{
			//draw line from start
			canvas.DrawLine(startX, startY, currentX, currentY, paint);
			//increment current x and y values
			var xSpeed = (endX - startX) / 35f;
			// The line always advances in 35 equal steps from start to end.
			var ySpeed = (endY - startY) / 35f;
			//if currentX value is less than destinationX
			if (currentX < endX)
			{
				//increment current X and Y coordinates for the next loop
				currentX += xSpeed;
				// Advancing stops once currentX reaches endX. If endX is not greater than startX,
				// the line is never drawn beyond its start point.
				currentY += ySpeed;
				//redraw on the next frame
				PostInvalidateDelayed(1);
			}
		}

		public static int GetStatusBarHeight()
		{
			int result = 0;
			// Returns 0 when the platform exposes no status bar height.
			int resourceId = DeviceState.currentActivity.Resources.GetIdentifier("status_bar_height", "dimen", "android");
			if (resourceId > 0)
			{
				result = DeviceState.currentActivity.Resources.GetDimensionPixelSize(resourceId);
			}
			return result;
		}
	}
}
