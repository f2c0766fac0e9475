/*
 * Draws a bitmap additively over whatever is already on the canvas, sized from the layout or from
 * the screen width. The bitmap comes from the drawable set on the view or from a resource id. The
 * view's own image is then cleared, so only the custom additive draw shows it.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace Turbo.Droid
{
    public class LensFlareImageView : ImageView
    {
        Bitmap bitmap;
        Paint paint;

        public LensFlareImageView(Context context) : base(context)
        {
            Initialize();
        }

        public LensFlareImageView(Context context, int rId) : base(context)
        {
            Initialize(rId);
        }

        public LensFlareImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public LensFlareImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize(int drawableId = -1) // pass drawable id as int representing resource, default to -1 if not passed otherwise
        {
            if (Drawable != null) {
                bitmap = ((BitmapDrawable)Drawable).Bitmap;
            }
            else if (drawableId != -1)
            {
                bitmap = BitmapFactory.DecodeResource(Resources, drawableId);
            }
            // Clearing the image resource leaves base.OnDraw with no drawable to paint, so the
            // bitmap is not drawn twice.
            SetImageResource(0);

            paint = new Paint();
            // Add blending sums the source and destination channels, which brightens what lies
            // beneath instead of covering it.
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.Add));
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (bitmap != null)
            {
                int width = LayoutParameters.Width;
                int height = LayoutParameters.Height;

                // -1 is the match-parent size. In that case the bitmap is drawn at the full screen
                // width, with its height kept from the bitmap's aspect ratio.
                if (width == -1)
                {
                    if (bitmap.Width == bitmap.Height)
                    {
                        width = Resources.DisplayMetrics.WidthPixels;
                        height = Resources.DisplayMetrics.WidthPixels;
                    }
                    else
                    {
                        // For an 800×400 bitmap on a 1080-pixel-wide screen the ratio is 2, giving
                        // a 1080×540 destination.
                        float bitmapRatio = (float)bitmap.Width / (float)bitmap.Height;
                        float newHeight = Resources.DisplayMetrics.WidthPixels;

                        width = Resources.DisplayMetrics.WidthPixels;
                        height = (int)(newHeight / bitmapRatio);
                    }
                }

                Rect destination = new Rect(0, 0, width, height);

                canvas.DrawBitmap(bitmap, null, destination, paint);
            }

            base.OnDraw(canvas);
        }
    }
}
