// Plain stand-in for Android's android.widget TextView, EditText and Button, written from their callers in 002: a text view keeps its text, colour, size, typeface and gravity.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        string text = "";
        ICharSequence formatted;

        public TextView(Context context) : base(context) { }

        /// <summary>Reads android:text of the layout, literal or @string/name.</summary>
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { ReadText(attrs); }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { ReadText(attrs); }

        void ReadText(IAttributeSet attrs)
        {
            var value = attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "text");
            if (value == null)
                return;
            if (value.StartsWith("@string/"))
            {
                var id = Resources.GetIdentifier(value.Substring(8), "string", null);
                if (id == 0)
                    throw new InflateException("No string " + value.Substring(8) + " for android:text");
                value = Resources.GetString(id);
            }
            Text = value.StartsWith("\\@") ? value.Substring(1) : value;
        }

        public string Text
        {
            get => formatted != null ? formatted.ToString() : text;
            set
            {
                text = value ?? "";
                formatted = null;
            }
        }

        /// <summary>The styled text set last (a plain text set since gives null).</summary>
        public ICharSequence TextFormatted
        {
            get => formatted;
            set
            {
                formatted = value;
                text = value?.ToString() ?? "";
            }
        }

        public ColorStateList TextColors { get; private set; }

        /// <summary>In pixels: the size set in scaled points times the display's scaled density.</summary>
        public float TextSize
        {
            get => textSize;
            set => SetTextSize(ComplexUnitType.Sp, value);
        }

        /// <summary>
        /// A fixed default of 42 pixels whatever the display's density, where Android takes the
        /// default size from the theme.
        /// </summary>
        float textSize = 14 * 3f;

        public Typeface Typeface { get; private set; }

        public GravityFlags Gravity { get; set; }

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public bool SingleLine { get; private set; }

        /// <summary>No text is laid out here: there is no layout.</summary>
        public Layout Layout => null;

        public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);

        public void SetTextColor(ColorStateList colors) => TextColors = colors;

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            var metrics = Resources.DisplayMetrics;
            // Any unit but Px and Sp is scaled by Density, so Pt, In and Mm count as dp: 10 mm at
            // density 3 gives 30 pixels, unlike Android.
            textSize = unit == ComplexUnitType.Px ? size : size * (unit == ComplexUnitType.Sp ? metrics.ScaledDensity : metrics.Density);
        }

        public void SetTypeface(Typeface tf) => Typeface = tf;

        /// <summary>
        /// Kept as given; Android's setGravity adds Start when no horizontal gravity is set and Top
        /// when no vertical one is.
        /// </summary>
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public void SetSingleLine() => SingleLine = true;

        public bool IncludeFontPadding { get; private set; } = true;

        public void SetIncludeFontPadding(bool includepad) => IncludeFontPadding = includepad;
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
