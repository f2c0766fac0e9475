/*
 * Draws one slot of a segmented ring as a fixed arc; the slot count splits the circle evenly and
 * slot indexes step counterclockwise from twelve o'clock.
 */
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Xamarin.Facebook;

namespace Turbo.Droid
{
	public class TurboSlots : Android.Views.View
	{
		public Android.Graphics.Paint paint;
		private float sweepAngle;
		private float startAngle;
		private Android.Graphics.RectF rectF;
		private float strokeWidth = 14f;

		public TurboSlots(Android.Content.Context context, float sweep, int slotIdx, int numSlots, Android.Graphics.Color color) : base(context)
		{
			// A zero count is treated as one so the divisions below cannot divide by zero.
			numSlots = numSlots == 0 ? 1 : numSlots;
			rectF = new Android.Graphics.RectF();
			// Example: sweep 50 with 4 slots gives 90 degrees; slot 1 starts at 180 and is drawn
			// from 90 with 85 degrees, leaving a 5-degree gap.
			sweepAngle = 360 * (sweep / 50) / numSlots;
			startAngle = 270 - (360 / numSlots) * slotIdx;
			paint = new Android.Graphics.Paint();
			paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
			paint.StrokeWidth = strokeWidth;
			paint.StrokeCap = Android.Graphics.Paint.Cap.Butt;
			paint.Color = color;
			paint.AntiAlias = true;
		}

		protected override void OnDraw(Android.Graphics.Canvas canvas)
		{
			var halfStrokeWidth = strokeWidth / 2f;
			rectF.Set(halfStrokeWidth, halfStrokeWidth, Width - halfStrokeWidth, Width - halfStrokeWidth);
			canvas.DrawArc(rectF, startAngle - sweepAngle, sweepAngle - 5, false, paint);
		}
	}
}
