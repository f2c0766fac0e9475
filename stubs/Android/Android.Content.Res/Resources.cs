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
    /// The app's resources, from the resources folder and Resource class that the host configured (AndroidHost.Configure):
    /// strings from values/*.xml, colours from values/*.xml or a colour state list file color/name.xml (its default
    /// colour), dimensions from values/*.xml (0 when not written there), identifiers by name over the Resource class.
    /// A string or colour id that has no value throws NotFoundException, as on Android. Before the host configures
    /// anything, a lookup finds nothing: strings are empty, colours transparent, dimensions and identifiers 0.
    /// The display metrics are fixed.
    /// </summary>
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }

        public static Resources System { get; } = new Resources();

        /// <summary>A 1080 x 1920 phone screen at 480 dpi.</summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f, ScaledDensity = 3f };

        public AssetManager Assets { get; } = new AssetManager();

        public string GetString(int id)
        {
            if (!ResourceTable.Configured)
                return "";
            var name = ResourceTable.NameOf(id, "string");
            var element = name != null ? ResourceTable.Value("string", name) : null;
            if (element == null)
                throw NotFound("String", id);
            return ResourceTable.Resolve(element.Value, "string");
        }

        /// <summary>The colour resource's ARGB value (what ContextCompat.GetColor reads).</summary>
        internal int ColorOf(int id)
        {
            if (!ResourceTable.Configured)
                return 0;
            var name = ResourceTable.NameOf(id, "color");
            if (name != null)
            {
                var element = ResourceTable.Value("color", name);
                if (element != null)
                    return ResourceTable.ParseColor(ResourceTable.Resolve(element.Value, "color"));
                if (ResourceTable.FileOf("color", name) is { } file)
                {
                    // A state list: the item without a state is the default; else the last item.
                    global::System.Xml.Linq.XElement chosen = null;
                    foreach (var item in global::System.Xml.Linq.XDocument.Load(file).Root.Elements("item"))
                        if (chosen == null || HasState(chosen))
                            chosen = item;
                    var color = chosen?.Attribute(AndroidNs + "color")?.Value;
                    if (color != null)
                        return ResourceTable.ParseColor(ResourceTable.Resolve(color, "color"));
                }
            }
            throw NotFound("Color", id);
        }

        static readonly global::System.Xml.Linq.XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static bool HasState(global::System.Xml.Linq.XElement item)
        {
            foreach (var a in item.Attributes())
                if (a.Name.LocalName.StartsWith("state_"))
                    return true;
            return false;
        }

        /// <summary>From values/*.xml in pixels (dp and sp times 3); 0 for a dimension not written there.</summary>
        public int GetDimensionPixelSize(int id)
        {
            var name = ResourceTable.Configured ? ResourceTable.NameOf(id, "dimen") : null;
            var element = name != null ? ResourceTable.Value("dimen", name) : null;
            if (element == null)
                return 0;
            var pixels = ResourceTable.ParseDimension(ResourceTable.Resolve(element.Value, "dimen"));
            return pixels == 0 ? 0 : global::System.Math.Max(1, (int) (pixels + 0.5f));
        }

        /// <summary>
        /// The id of the resource named, by name over the app's Resource class (package "android": over Android.Resource);
        /// 0 when there is none. The name may be "type/name" or "package:type/name".
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (name == null)
                return 0;
            var colon = name.IndexOf(':');
            if (colon >= 0)
            {
                defPackage = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }
            var slash = name.IndexOf('/');
            if (slash >= 0)
            {
                defType = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            if (defType == null)
                return 0;
            if (defPackage == "android")
            {
                foreach (var nested in typeof(Android.Resource).GetNestedTypes())
                    if (string.Equals(nested.Name, defType, StringComparison.OrdinalIgnoreCase)
                        && nested.GetField(name) is { } field && field.FieldType == typeof(int))
                        return (int) field.GetValue(null);
                return 0;
            }
            return ResourceTable.IdOf(defType, name);
        }

        static NotFoundException NotFound(string kind, int id) =>
            new NotFoundException(kind + " resource ID #0x" + id.ToString("x") + (ResourceTable.NameOf(id) is { } n ? " (" + n.type + "/" + n.name + ")" : "")
                + " has no value under " + ResourceTable.Dir);

        [Register("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
        public class NotFoundException : Java.Lang.Throwable
        {
            public NotFoundException(string name) : base(name) { }
        }

        /// <summary>
        /// Images are not read: a drawable resource gives a bitmap drawable of a 1 x 1 bitmap, except a
        /// drawable/&lt;name&gt;.xml whose root is &lt;shape&gt;, which gives a GradientDrawable.
        /// </summary>
        public Drawable GetDrawable(int id, Theme theme)
        {
            var file = ResourceTable.NameOf(id, "drawable") is { } name ? ResourceTable.FileOf("drawable", name) : null;
            if (file != null && file.EndsWith(".xml") && global::System.Xml.Linq.XDocument.Load(file).Root.Name.LocalName == "shape")
                return new GradientDrawable();
            return new BitmapDrawable(this, BitmapFactory.DecodeResource(this, id));
        }

        public XmlReader GetXml(int id) => XmlReader.Create(new StringReader("<shape/>"));

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed class Theme : Java.Lang.Object
        {
            internal Theme() { }
        }
    }

    /// <summary>Opens the app's assets: the files under <see cref="Root"/> (AndroidHost.Configure sets it).</summary>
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
