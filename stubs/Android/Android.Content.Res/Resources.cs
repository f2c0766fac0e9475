// Plain stand-in for Android's android.content.res.Resources, AssetManager and ColorStateList, written from their callers in 002.
using System;
using System.IO;
using System.Xml;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>
    /// The app's resources. Until the stand-in reads the app's Resources folder, a lookup by id finds nothing:
    /// strings are empty, colours transparent, dimensions and identifiers 0. The display metrics are fixed.
    /// </summary>
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }

        public static Resources System { get; } = new Resources();

        /// <summary>A 1080 x 1920 phone screen at 480 dpi.</summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f, ScaledDensity = 3f };

        public AssetManager Assets { get; } = new AssetManager();

        public string GetString(int id) => "";

        /// <summary>The colour resource's ARGB value (what ContextCompat.GetColor reads).</summary>
        internal int ColorOf(int id) => 0;

        public int GetDimensionPixelSize(int id) => 0;

        public int GetIdentifier(string name, string defType, string defPackage) => 0;

        /// <summary>Images are not read: a drawable resource gives a bitmap drawable of a 1 x 1 bitmap.</summary>
        public Drawable GetDrawable(int id, Theme theme) => new BitmapDrawable(this, BitmapFactory.DecodeResource(this, id));

        public XmlReader GetXml(int id) => XmlReader.Create(new StringReader("<shape/>"));

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed class Theme : Java.Lang.Object
        {
            internal Theme() { }
        }
    }

    /// <summary>Opens the app's assets: the files under <see cref="Root"/>.</summary>
    [Register("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public sealed class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }

        /// <summary>Host setting: the folder that holds the app's assets (by default Assets beside the program).</summary>
        public static string Root { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");

        public Stream Open(string fileName) => File.OpenRead(System.IO.Path.Combine(Root, fileName));
    }

    [Register("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList(int color) { DefaultColor = color; }

        public static ColorStateList ValueOf(int color) => new ColorStateList(color);

        public int DefaultColor { get; }
    }
}
