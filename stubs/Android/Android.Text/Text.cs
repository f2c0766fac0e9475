// Plain stand-in for Android's android.text SpannableString, TextPaint, Layout and TextUtils.TruncateAt, written from their callers in 002: a spannable string keeps its text and the spans set on it.
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    [Register("android/text/SpannableString", DoNotGenerateAcw = true)]
    public class SpannableString : Java.Lang.Object, ICharSequence
    {
        readonly string text;
        readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();

        public SpannableString(string source) { text = source ?? ""; }

        public IReadOnlyList<(Java.Lang.Object what, int start, int end, SpanTypes flags)> Spans => spans;

        /// <summary>
        /// Spans are kept as given, with no range check; Android throws IndexOutOfBoundsException
        /// when start or end falls outside the text.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => spans.Add((what, start, end, flags));

        public override string ToString() => text;
    }

    [Register("android/text/TextPaint", DoNotGenerateAcw = true)]
    public class TextPaint : Paint
    {
        public TextPaint() { }

        public int BaselineShift { get; set; }
    }

    [Register("android/text/Layout", DoNotGenerateAcw = true)]
    public abstract class Layout : Java.Lang.Object
    {
        protected Layout() { }

        public int LineCount { get; protected set; }

        public virtual int GetEllipsisCount(int line) => 0;
    }

    public static class TextUtils
    {
        [Register("android/text/TextUtils$TruncateAt", DoNotGenerateAcw = true)]
        public sealed class TruncateAt : Java.Lang.Object
        {
            TruncateAt() { }

            public static TruncateAt End { get; } = new TruncateAt();
        }
    }
}
