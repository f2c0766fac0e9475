// Plain stand-in for Android's android.util.DisplayMetrics, AttributeSet and Log, written from their callers in 002.
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetrics() { }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }

        public float ScaledDensity { get; set; }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2
    }

    /// <summary>The attributes of a view's element in a layout file.</summary>
    [Register("android/util/AttributeSet", DoNotGenerateAcw = true)]
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        /// <summary>The value of the attribute of that namespace (null: none) and name, or null.</summary>
        string GetAttributeValue(string namespaceUri, string name);
    }
}

namespace Android.Util
{
    /// <summary>Logcat: each line goes to <see cref="Output"/> as "I/tag: message".</summary>
    public static class Log
    {
        /// <summary>Host setting: where log lines go (the console by default).</summary>
        public static System.IO.TextWriter Output { get; set; } = Console.Out;

        static int Write(char level, string tag, string msg)
        {
            Output?.WriteLine(level + "/" + tag + ": " + msg);
            return 0;
        }

        public static int Verbose(string tag, string msg) => Write('V', tag, msg);

        public static int Debug(string tag, string msg) => Write('D', tag, msg);

        public static int Info(string tag, string msg) => Write('I', tag, msg);

        public static int Warn(string tag, string msg) => Write('W', tag, msg);

        public static int Error(string tag, string msg) => Write('E', tag, msg);

        public static int Error(string tag, Java.Lang.Throwable tr, string msg) => Write('E', tag, msg + "\n" + tr);
    }
}
