/*
 * Draws a player number as outlined text. Bind builds a stroke paint in the secondary color and a
 * fill paint in the primary color, both using the shared bold font, and measures the text. OnDraw
 * then paints both at the same spot. Bind must run before GetWidth, and OnDraw adds nothing until
 * Bind sets bounds.
 */
using Android.Graphics;
using Android.Widget;

namespace Turbo.Droid.Views
{
    public class PlayerNumberOutline : TextView
    {
        static readonly Typeface font;
        Paint mTextPaint;
        Paint mTextPaintOutline;
        float density;
        string text;
        Rect bounds;

        static PlayerNumberOutline()
        {
            // Runs once for the type, so a current activity must exist before the first view is
            // created.
            font = Typeface.CreateFromAsset(DeviceState.currentActivity.Assets, "fonts/Oswald-Bold.ttf");
        }
            
        public PlayerNumberOutline (Android.Content.Context c) : base(c)
        {
        }

        public PlayerNumberOutline (Android.Content.Context c, Android.Util.IAttributeSet a) : base (c, a)
        {
        }

        public PlayerNumberOutline (Android.Content.Context c, Android.Util.IAttributeSet a, int def) : base (c, a, def)
        {
        }

        public void Bind(string _text, int size, Color primaryColor, Color secondaryColor)
        {
            density = Context.Resources.DisplayMetrics.Density;
            text = _text;
            mTextPaint = new Paint();
            mTextPaint.SetTypeface(font);
            mTextPaint.AntiAlias = true;
            // size is in dp: size 20 at density 2 gives 40 pixels.
            mTextPaint.TextSize = (int)(size * density);
            mTextPaint.Color = primaryColor;
            mTextPaint.SetStyle(Paint.Style.Fill);

            mTextPaintOutline = new Paint();
            mTextPaintOutline.AntiAlias = true;
            mTextPaintOutline.SetTypeface(font);

            mTextPaintOutline.TextSize = size * density;
            mTextPaintOutline.Color = secondaryColor;
            mTextPaintOutline.SetStyle(Paint.Style.Stroke);
            // Stroke width is 4 pixels, not scaled by density.
            mTextPaintOutline.StrokeWidth = 4;

            bounds = new Rect();
            mTextPaintOutline.GetTextBounds(text, 0, text.Length, bounds);
            SetPadding(3, 3, 3, 3);

        }

        public int GetWidth()
        {
            float pad = 5 * density;
            // Adds 5 dp to the text width: 30 pixels at density 2 gives 30 + 10 = 40.
            return bounds.Width() + (int)pad;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (bounds != null)
            {
                // A 100-pixel canvas and 40-pixel text put the baseline at 50 + 20 = 70.
                int y = ((canvas.Height / 2) + (bounds.Height() / 2));
                // The outline goes first, so the fill covers its inner half.
                canvas.DrawText(text, PaddingLeft, y, mTextPaintOutline);
                canvas.DrawText(text, PaddingLeft, y, mTextPaint);
            }
        }
    }

}
