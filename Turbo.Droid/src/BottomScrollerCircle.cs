/*
 * A view that draws a white stroked arc symmetric about the bottom of a square of the given pixel
 * width. Two arcs start at 90° and sweep the same angle, one clockwise and one counterclockwise.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Turbo.Droid
{
    public class BottomScrollerCircle : View
    {
        private Paint paint;
        private float sweepAngle;
        private RectF rectF;

        public BottomScrollerCircle(Context context, int sweep, Color paintColor, int strokeWidth, int width) : base(context)
        {

            var density = context.Resources.DisplayMetrics.Density;


            // The inset keeps the stroke inside the view. A stroke width of 4 at density 2 gives
            // an 8 px stroke and an 18 px inset.
            float pad = (strokeWidth + 5) * density;
            float stroke = strokeWidth * density;

            // sweep is a percentage of a full turn for each side, so 25 gives 90° each way, a half
            // circle in total.
            sweepAngle = 360 * (sweep / 100f);
            paint = new Paint();
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = stroke;

            rectF = new RectF((int)pad, (int)pad, width - pad, width - pad);
            paint.Color = Color.White;

            paint.AntiAlias = true;
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawArc(rectF, 90, sweepAngle, false, paint);
            canvas.DrawArc(rectF, 90, sweepAngle * -1f, false, paint);
        }
    }
}
