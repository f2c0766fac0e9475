// Plain stand-in for Android's android.graphics.drawable Drawable, BitmapDrawable, ColorDrawable and GradientDrawable, written from their callers in 002: drawables keep what is set on them and draw nothing.
using System.Xml;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable() { }

        public Rect Bounds { get; } = new Rect();

        /// <summary>The drawable in use: a plain drawable is itself.</summary>
        public virtual Drawable Current => this;

        public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);

        public virtual void Draw(Canvas canvas) { }

        /// <summary>Drawable XML is not read yet: it gives an empty shape.</summary>
        public static Drawable CreateFromXml(Resources r, XmlReader parser) => new GradientDrawable();
    }

    [Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }
    }

    [Register("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; set; }
    }

    [Register("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }

        /// <summary>The solid colour set last.</summary>
        public int Color { get; private set; }

        public void SetColor(int argb) => Color = argb;
    }
}
