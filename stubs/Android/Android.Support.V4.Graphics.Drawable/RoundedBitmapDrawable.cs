// Plain stand-in for the support library's android.support.v4.graphics.drawable RoundedBitmapDrawable and its factory, written from their callers in 002.
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;

namespace Android.Support.V4.Graphics.Drawable
{
    [Register("android/support/v4/graphics/drawable/RoundedBitmapDrawable", DoNotGenerateAcw = true)]
    public abstract class RoundedBitmapDrawable : Android.Graphics.Drawables.Drawable
    {
        internal RoundedBitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }
    }

    [Register("android/support/v4/graphics/drawable/RoundedBitmapDrawableFactory", DoNotGenerateAcw = true)]
    public sealed class RoundedBitmapDrawableFactory : Java.Lang.Object
    {
        RoundedBitmapDrawableFactory() { }

        /// <summary>
        /// The resources are ignored; Android uses them to give the drawable the bitmap's target
        /// density.
        /// </summary>
        public static RoundedBitmapDrawable Create(Resources res, Bitmap bitmap) => new Rounded(bitmap);

        sealed class Rounded : RoundedBitmapDrawable
        {
            public Rounded(Bitmap bitmap) : base(bitmap) { }
        }
    }
}
