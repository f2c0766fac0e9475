/*
 * Draws a ring arc that shrinks as the active turbo time runs out. UpdateFill reads the clock
 * state and time left from shared game state and picks red while the clock ticks, light gray
 * otherwise. It fades the view in when the time is non-negative and then invalidates, so OnDraw
 * repaints the arc from the new value.
 */
using System;
using Xamarin.Facebook;

namespace Turbo.Droid
{
	public class TurboFireRing : Android.Views.View
	{
		private Android.Graphics.Paint paint;
		private float secondsLeft;
		private Android.Graphics.RectF rectF;
		private float strokeWidth = 12f;

		public TurboFireRing(Android.Content.Context context, int _secondsLeft) : base(context)
		{
			rectF = new Android.Graphics.RectF();
			secondsLeft = ApplicationState.TurboState.entriesGameData.maxTurbo;
			paint = new Android.Graphics.Paint();
			paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
			paint.StrokeWidth = strokeWidth;
			paint.StrokeCap = Android.Graphics.Paint.Cap.Round;
			paint.Color = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(DeviceState.currentActivity, Resource.Color.red));
			paint.AntiAlias = true;
		}

		public void UpdateFill()
		{
			if (ApplicationState.TurboState.gametableGameData.GetClockTicking())
			{
				paint.Color = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(DeviceState.currentActivity, Resource.Color.red));
			}
			else
			{
				paint.Color = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(DeviceState.currentActivity, Resource.Color.grayLight));
			}

			secondsLeft = ApplicationState.TurboState.entriesGameData.GetActiveTurboTimeLeft();

			if (secondsLeft >= 0)
			{
				Animate().Alpha(1).SetStartDelay(100).SetDuration(150).SetInterpolator(new Android.Views.Animations.LinearInterpolator());
			}

			Invalidate();
		}

		protected override void OnDraw(Android.Graphics.Canvas canvas)
		{
			// Example: 24 seconds left gives 50 percent, a 180-degree sweep starting at 90 degrees
			// (six o'clock) and, after the 3-degree trim, an arc ending 3 degrees short of twelve
			// o'clock.
			var p = secondsLeft / 48f;
			var pct = p * 100;
			var sweepAngle = 360 * (pct / 100);
			var startAngle = 270 - sweepAngle;
			if (!pct.Equals(0) && !pct.Equals(100))
				sweepAngle -= 3; //reduce sweepAngle so we dont cover the start line on the swirllingMask.png
			var halfStrokeWidth = strokeWidth / 2f;
			// The bounds are a square of the view's width, inset by half the stroke so the stroke
			// stays inside the view.
			rectF.Set(halfStrokeWidth, halfStrokeWidth, Width - halfStrokeWidth, Width - halfStrokeWidth);
			canvas.DrawArc(rectF, startAngle, sweepAngle, false, paint);
		}
	}
}
