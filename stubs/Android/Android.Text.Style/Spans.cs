// Plain stand-in for Android's android.text.style CharacterStyle, MetricAffectingSpan and AbsoluteSizeSpan, written from their callers in 002.
using Android.Runtime;

namespace Android.Text.Style
{
    [Register("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle() { }

        public abstract void UpdateDrawState(TextPaint tp);
    }

    [Register("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
    public abstract class MetricAffectingSpan : CharacterStyle
    {
        protected MetricAffectingSpan() { }

        public abstract void UpdateMeasureState(TextPaint textPaint);
    }

    [Register("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
            Dip = dip;
        }

        public int Size { get; }

        public bool Dip { get; }

        /// <summary>
        /// Dip sizes use a fixed density of 3; Android multiplies by the paint's display density.
        /// </summary>
        public override void UpdateDrawState(TextPaint ds) => ds.TextSize = Dip ? Size * 3f : Size;

        public override void UpdateMeasureState(TextPaint ds) => ds.TextSize = Dip ? Size * 3f : Size;
    }
}
