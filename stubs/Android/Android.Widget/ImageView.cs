// Plain stand-in for Android's android.widget ImageView and ImageButton, written from their callers in 002: an image view keeps the image set on it.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public virtual Drawable Drawable { get; private set; }

        /// <summary>The drawable resource set last (0 when none, or when a bitmap or drawable was set since).</summary>
        public int ImageResource { get; private set; }

        public virtual void SetImageResource(int resId)
        {
            ImageResource = resId;
            Drawable = resId == 0 ? null : Resources.GetDrawable(resId, null);
        }

        public virtual void SetImageBitmap(Bitmap bm)
        {
            ImageResource = 0;
            Drawable = bm == null ? null : new BitmapDrawable(Resources, bm);
        }

        public virtual void SetImageDrawable(Drawable drawable)
        {
            ImageResource = 0;
            Drawable = drawable;
        }

        /// <summary>Nothing is drawn, so the tint is not kept.</summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
